using System;
using System.IO;
using ProtoBuf.Meta;
using ProtoCmd;

public static class Proto2Json
{
    /// <summary>
    /// Decodes the message body as type and writes it as "command:json", the form SendMessage logs
    /// outgoing commands in.
    /// </summary>
    public static string ConvertProto2JsonString(Message msg, Type type)
    {
        object cmd = RuntimeTypeModel.Default.Deserialize(new MemoryStream(msg.msgData), null, type);
        return msg.msgkey + ":" + JsonFx.Json.JsonWriter.Serialize(cmd);
    }
}
