/// <summary>
/// Build settings and the session values shared by the whole game: the table separators, the
/// build number compared with the cached resource version, the platform folders, the login
/// settings that NetworkManager fills before it connects, and the server clock of the login.
/// </summary>
public static class AppConst
{
    /// <summary>
    /// 分号: separates the fields inside one entry of a table string, e.g. "id;num".
    /// </summary>
    public const char GameFenHao = ';';
    /// <summary>
    /// 井号: separates the entries of a table string, e.g. "id;num#id;num".
    /// </summary>
    public const char GameJingHao = '#';

    /// <summary>
    /// Build number of the packed resources; a build above the cached res_version clears the
    /// PlayerPrefs and unpacks the resources again.
    /// </summary>
    public const int bulid = 1;

    /// <summary>
    /// Resource folder of each platform, named like the asset bundle manifest built into it.
    /// </summary>
    public const string prefix_android = "Android";
    public const string prefix_ios = "IOS";
    public const string prefix_pc = "Windows";

    public static string ip;
    public static int port;
    public static int zone;
    public static string account;
    public static string pwd;
    public static string version;
    /// <summary>
    /// Key prefix of the per-user PlayerPrefs.
    /// </summary>
    public static string UserId;

    /// <summary>
    /// Server time in Unix seconds and the phone run time, both taken at the login ping reply;
    /// until then the local clock at start-up stands in for the server.
    /// </summary>
    public static int ServerTime = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    public static int LoginPhoneRuntime = NtUniSdk.SdkU3d.SdkGetPhoneRunTime();

    /// <summary>
    /// Seconds played today, for the online-time reward.
    /// </summary>
    public static float OnLineDurTime;

    /// <summary>
    /// Treasure boxes and common bosses of a cave or fortress, and the field bosses of a main map
    /// (6 bosses and 1 leader). A cleared fuben is 25 + (9 + 6) * 5 = 100 explored.
    /// </summary>
    public const int FubenBox = 9;
    public const int FubenBoss = 6;
    public const int FeildBoss = 7;

    /// <summary>
    /// Last fuben of the main task: state 13, county 4, level 2.
    /// </summary>
    public const uint MaxFuben = 1342;
}
