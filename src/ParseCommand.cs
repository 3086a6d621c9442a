using ProtoCmd;

/// <summary>
/// A handler NetworkManager.Register files under a command number; it runs on the main thread for
/// every message of that command.
/// </summary>
public delegate bool ParseCommand(Message msg);
