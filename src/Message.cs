namespace ProtoCmd;
/// <summary>
/// Pairs a command number with its raw payload bytes; the parameterless constructor and Reset both
/// set ClientCmdNone and a null payload.
/// </summary>
public class Message
{
    public ProtoCmd.CmdNumber msgkey;
    public byte[] msgData;

    public Message(ProtoCmd.CmdNumber key, byte[] data)
    {
        msgkey = key;
        msgData = data;
    }
    public Message()
    {
        msgkey = ProtoCmd.CmdNumber.ClientCmdNone;
        msgData = null;
    }
    public void Reset()
    {
        msgkey = ProtoCmd.CmdNumber.ClientCmdNone;
        msgData = null;
    }

}
