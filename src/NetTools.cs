using System;
using System.IO;

public static class NetTools
{
    /// <summary>
    /// The bytes of ms from offset to its end, wherever its position stands (after a serialize it
    /// stands at the end).
    /// </summary>
    public static byte[] MemoryStreamToBytes(MemoryStream ms, int offset)
    {
        byte[] data = new byte[ms.Length - offset];
        Buffer.BlockCopy(ms.GetBuffer(), offset, data, 0, data.Length);
        return data;
    }
}
