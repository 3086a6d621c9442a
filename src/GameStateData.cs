/// <summary>
/// Holds the current GameState: None at start, GameLogin once the SDK login succeeds, InGame after
/// the first ping reply.
/// </summary>
public static class GameStateData
{
    static GameState gameState = GameState.None;

    public static GameState GetGameState()
    {
        return gameState;
    }

    public static void SetGameState(GameState state)
    {
        gameState = state;
    }
}
