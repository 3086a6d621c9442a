/*
 * Reads the configuration tables for DicDataManager. Each table is one protobuf-net file named
 * after its resource, lower-cased like the asset bundle files that the first run unzips into
 * Util.DataPath + "assetbundle/data/". BuildMap indexes a table's rows by one of their properties.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ProtoBuf;

public static class ProtoTool
{
    /// <summary>
    /// Deserializes the table file Util.DataPath + "assetbundle/data/" + the lower-cased name.
    /// </summary>
    public static T Load<T>(string name)
    {
        using (FileStream fs = File.OpenRead(Util.DataPath + "assetbundle/data/" + name.ToLower()))
        {
            return Serializer.Deserialize<T>(fs);
        }
    }

    /// <summary>
    /// Indexes the rows by the property named keyName, keeping their order in the table; a key
    /// that appears twice throws.
    /// </summary>
    public static Dictionary<K, V> BuildMap<K, V>(string keyName, List<V> rows)
    {
        PropertyInfo key = typeof(V).GetProperty(keyName);
        Dictionary<K, V> map = new Dictionary<K, V>();
        foreach (V row in rows)
        {
            map.Add((K)key.GetValue(row, null), row);
        }
        return map;
    }
}
