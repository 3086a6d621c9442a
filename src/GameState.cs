/// <summary>
/// GameLogin and Login name the same state: the SDK login has succeeded and the server is being
/// reached.
/// </summary>
public enum GameState
{
    None = 0,

    GameLogin = 1,

    Login = GameLogin,

    InGame = 2
}
