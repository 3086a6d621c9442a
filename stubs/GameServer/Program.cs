// Stand-in for the game server: a TCP server on 127.0.0.1 (port GAME_SERVER_PORT, default 13000, the
// port the game's NetworkManager dials) speaking the game's framing: a 4-byte little-endian body
// length, a 4-byte little-endian command number and the protobuf body of the ProtoCmd class named
// like the command. A reply carries the request's command + 10000, or 19901 (RspErrorCmd). It
// answers every request of ProtoCmd.CmdNumber:
//   login       LOGIN_SUCCESS and the account id of the Suid
//   ping        the server's current time (Unix seconds)
//   recharge    order, result, confirm: billing is closed, every order stays unpaid
//   economy     list, add, use: echoes the balance the client reports and never raises it
//   code        the codes of the Activity8 table the game ships (rewards from ActivityReward);
//               unknown, expired, already used and same-kind codes answer RspErrorCmd
//   archive     up keeps the Player, Activity and Bag saves of the account, down returns them
// Settings: server.settings beside the program (tables, archive_path, expire.<Activity8 ID>).
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LitJson;
using ProtoBuf;
using ProtoCmd;

static class Program
{
    static int Main()
    {
        Dictionary<string, string> settings = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "server.settings"))
            .Where(l => l.Contains('=') && !l.StartsWith("#")).ToDictionary(l => l.Split('=')[0].Trim(), l => l.Split('=', 2)[1].Trim());
        Dictionary<uint, DateTime> expire = settings.Where(kv => kv.Key.StartsWith("expire."))
            .ToDictionary(kv => uint.Parse(kv.Key.Substring(7)), kv => DateTime.Parse(kv.Value));
        GameServer server = new GameServer(settings["tables"], settings["archive_path"] == "" ? null : settings["archive_path"], expire);
        int port = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int p) ? p : 13000;
        Console.WriteLine("server: listening on 127.0.0.1:" + server.Start(port));
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}

public class GameServer
{
    /// <summary>What the server keeps of an account: its uploaded saves, the codes it redeemed, its diamonds as last reported.</summary>
    public class Account
    {
        public List<string> Archive = new List<string>();
        public List<string> Codes = new List<string>();
        public long Diamond;
    }

    readonly Dictionary<string, JsonData> codes;
    readonly Dictionary<string, JsonData> rewards;
    readonly Dictionary<string, JsonData> recharges;
    readonly IDictionary<uint, DateTime> expire;
    readonly string archivePath;
    readonly Dictionary<uint, Account> accounts = new Dictionary<uint, Account>();
    readonly List<TcpClient> clients = new List<TcpClient>();
    TcpListener listener;

    /// <param name="tables">the folder of the readable tables (Activity8, ActivityReward, Recharge)</param>
    /// <param name="archivePath">a folder keeping one file per account, or null to keep them in memory</param>
    /// <param name="expire">the last day (UTC) the code of an Activity8 row can be redeemed; rows not listed never expire</param>
    public GameServer(string tables, string archivePath, IDictionary<uint, DateTime> expire)
    {
        codes = Rows(tables, "Activity8", "Coupon");
        rewards = Rows(tables, "ActivityReward", "ID");
        recharges = Rows(tables, "Recharge", "ID");
        this.expire = expire;
        this.archivePath = archivePath;
    }

    static Dictionary<string, JsonData> Rows(string tables, string table, string key)
    {
        return ((IList)JsonMapper.ToObject(File.ReadAllText(Path.Combine(tables, table + ".json")))).Cast<JsonData>().ToDictionary(r => r[key].ToString());
    }

    /// <summary>Listens on 127.0.0.1 (port 0 takes a free one); returns the port.</summary>
    public int Start(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                lock (clients) clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    /// <summary>Closes every open connection, as a server restart would.</summary>
    public void DropConnections()
    {
        lock (clients) clients.ForEach(c => c.Close());
    }

    void Serve(TcpClient client)
    {
        string who = client.Client.RemoteEndPoint.ToString();
        Console.WriteLine("server: connection from " + who);
        uint account = 0;
        try
        {
            NetworkStream stream = client.GetStream();
            byte[] head = new byte[8];
            while (true)
            {
                stream.ReadExactly(head);
                uint length = BinaryPrimitives.ReadUInt32LittleEndian(head);
                if (length > 16 * 1024 * 1024) throw new IOException("body too long: " + length);
                byte[] body = new byte[length];
                stream.ReadExactly(body);
                CmdNumber cmd = (CmdNumber)BinaryPrimitives.ReadInt32LittleEndian(head.AsSpan(4));
                IExtensible reply;
                lock (accounts) reply = Answer(cmd, new MemoryStream(body), ref account);
                MemoryStream frame = new MemoryStream();
                frame.Write(new byte[8]);
                if (reply != null) Serializer.NonGeneric.Serialize(frame, reply);
                byte[] bytes = frame.ToArray();
                BinaryPrimitives.WriteUInt32LittleEndian(bytes, (uint)bytes.Length - 8);
                BinaryPrimitives.WriteInt32LittleEndian(bytes.AsSpan(4), reply is RspErrorCmd ? (int)CmdNumber.RspErrorCmd : (int)cmd + 10000);
                stream.Write(bytes);
            }
        }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        client.Close();
        lock (clients) clients.Remove(client);
        Console.WriteLine("server: " + who + " closed");
    }

    IExtensible Answer(CmdNumber cmd, Stream body, ref uint account)
    {
        Console.WriteLine("server: " + cmd);
        switch (cmd)
        {
            case CmdNumber.RequestLoginCmd:
                string suid = Serializer.Deserialize<RequestLoginCmd>(body).Suid;
                account = BitConverter.ToUInt32(SHA256.HashData(Encoding.UTF8.GetBytes(suid)));
                return new RespondLoginCmd { Code = (uint)LoginCode.LOGIN_SUCCESS, AccountId = account };
            case CmdNumber.RequestPingCmd:
                return new RespondPingCmd { Time = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
            case CmdNumber.RequestRechargeOrderCmd:
                uint item = Serializer.Deserialize<RequestRechargeOrderCmd>(body).ItemId;
                return new RespondRechargeOrderCmd { OrderId = Guid.NewGuid().ToString("N"), ItemId = item,
                    Price = recharges.TryGetValue(item.ToString(), out JsonData recharge) ? uint.Parse(recharge["Sell"].ToString()) : 0 };
            case CmdNumber.RequestRechargeResultCmd:
                return new RespondRechargeResultCmd { OrderId = Serializer.Deserialize<RequestRechargeResultCmd>(body).OrderId, Code = 0, Diamond = 0 };
            case CmdNumber.RequestRechargeConfirmCmd:
                return null;
            case CmdNumber.RequestEconomyListCmd:
                RespondEconomyListCmd list = new RespondEconomyListCmd();
                foreach (TypeEconomy e in Serializer.Deserialize<RequestEconomyListCmd>(body).ClientEconomyList)
                {
                    list.ServerEconomyList.Add(new TypeEconomy { Key = e.Key, Value = e.Value });
                    if (e.Key == 1 && account != 0) Load(account).Diamond = e.Value;
                }
                return list;
            case CmdNumber.RequestAddEconomyCmd:
                RequestAddEconomyCmd add = Serializer.Deserialize<RequestAddEconomyCmd>(body);
                if (account != 0) Load(account).Diamond = add.Value;
                return new RespondAddEconomyCmd { Code = 1, Msg = "" };
            case CmdNumber.RequestUseEconomyCmd:
                RequestUseEconomyCmd use = Serializer.Deserialize<RequestUseEconomyCmd>(body);
                if (account == 0 || Load(account).Diamond < use.UseValue) return new RespondUseEconomyCmd { Code = 0, Msg = "not enough" };
                Load(account).Diamond -= use.UseValue;
                return new RespondUseEconomyCmd { Code = 1, Msg = "" };
            case CmdNumber.RequestExchangeActiveCodeCmd:
                return Redeem(account, Serializer.Deserialize<RequestExchangeActiveCodeCmd>(body).code);
            case CmdNumber.RequestUpArchiveCmd:
                if (account == 0) return new RespondFinishUpArchiveCmd { Code = 0 };
                Load(account).Archive = Serializer.Deserialize<RequestUpArchiveCmd>(body).JsonList;
                Save(account);
                return new RespondFinishUpArchiveCmd { Code = 1 };
            case CmdNumber.RequestDownArchiveCmd:
                RespondFinishDownArchiveCmd down = new RespondFinishDownArchiveCmd { Code = account == 0 ? 0u : 1u };
                if (account != 0) down.JsonList.AddRange(Load(account).Archive);
                return down;
            default:
                return new RspErrorCmd { code = (uint)ErrorCode.UNKNOWN_EEEOR };
        }
    }

    IExtensible Redeem(uint account, string code)
    {
        if (account == 0) return new RspErrorCmd { code = (uint)ErrorCode.UNKNOWN_EEEOR };
        if (!codes.TryGetValue(code, out JsonData row)) return new RspErrorCmd { code = (uint)ErrorCode.NO_EXIST_CODE };
        if (expire.TryGetValue(uint.Parse(row["ID"].ToString()), out DateTime last) && DateTime.UtcNow.Date > last.Date)
            return new RspErrorCmd { code = (uint)ErrorCode.OVERDUE_CODE };
        Account a = Load(account);
        if (a.Codes.Contains(code)) return new RspErrorCmd { code = (uint)ErrorCode.GET_CODE };
        string reward = row["Reward"].ToString();
        if (a.Codes.Any(c => codes[c]["Reward"].ToString() == reward)) return new RspErrorCmd { code = (uint)ErrorCode.TYPE_CODE };
        a.Codes.Add(code);
        Save(account);
        RespondExchangeActiveCodeCmd reply = new RespondExchangeActiveCodeCmd();
        string[] items = rewards[reward]["Items"].ToString().Split(';'), nums = rewards[reward]["Num"].ToString().Split(';');
        for (int i = 0; i < items.Length; i++)
            reply.RewardList.Add(new TypeRewardInfo { ItemId = uint.Parse(items[i]), Num = int.Parse(nums[i]) });
        return reply;
    }

    Account Load(uint id)
    {
        if (!accounts.TryGetValue(id, out Account a))
        {
            string file = archivePath == null ? null : Path.Combine(archivePath, id + ".json");
            accounts[id] = a = file != null && File.Exists(file) ? JsonMapper.ToObject<Account>(File.ReadAllText(file)) : new Account();
        }
        return a;
    }

    void Save(uint id)
    {
        if (archivePath == null) return;
        Directory.CreateDirectory(archivePath);
        File.WriteAllText(Path.Combine(archivePath, id + ".json"), JsonMapper.ToJson(Load(id)));
    }
}
