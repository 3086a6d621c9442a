// Makes the data the game ships in Assets/StreamingAssets/<platform folder>/ from the readable
// sources under data/ (run from the repository's root; play.sh and the tests run it):
//   data/tables/<Table>.json   the rows of one configuration table, [{ "Field": value, ... }], written in
//                              the protobuf form of garravex.<Table>Table (tname + tlist) as the file
//                              assetbundle/data/<table in lower case>, where ProtoTool.Load reads it
//   data/<folder>/...          the other files of an asset folder (atlas, data, effect, shader, sprite,
//                              ui, sound), copied as they are
// Each asset folder becomes data_<folder>.zip, and files.txt lists the zips with their md5, as
// GameManager's first-run copy and unzip expect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using LitJson;

public static class DataGen
{
    static readonly string[] Folders = { "atlas", "data", "effect", "shader", "sprite", "ui", "sound" };

    static int Main(string[] args)
    {
        string root = Path.GetFullPath(args.Length > 0 ? args[0] : ".");
        string output = Make(Path.Combine(root, "data"), Path.Combine(root, "Assets", "StreamingAssets"));
        Console.WriteLine("data: " + output);
        return 0;
    }

    /// <summary>Writes files.txt and the zips into streamingAssets/<platform folder>; returns that folder.</summary>
    public static string Make(string source, string streamingAssets)
    {
        string platform = (string)typeof(Util).Assembly.GetType("AppConst").GetField("prefix_pc").GetValue(null);
        string output = Path.Combine(streamingAssets, platform);
        Directory.CreateDirectory(output);
        List<string> lines = new List<string>();
        foreach (string folder in Folders)
        {
            string zip = Path.Combine(output, "data_" + folder + ".zip");
            File.Delete(zip);
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                string dir = Path.Combine(source, folder);
                if (Directory.Exists(dir))
                    foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                        archive.CreateEntryFromFile(file, Path.GetRelativePath(dir, file).Replace('\\', '/'));
                if (folder == "data" && Directory.Exists(Path.Combine(source, "tables")))
                    foreach (string file in Directory.GetFiles(Path.Combine(source, "tables"), "*.json").OrderBy(f => f, StringComparer.Ordinal))
                    {
                        string table = Path.GetFileNameWithoutExtension(file);
                        using (Stream s = archive.CreateEntry(table.ToLowerInvariant()).Open())
                            ProtoBuf.Serializer.NonGeneric.Serialize(s, Table(table, File.ReadAllText(file)));
                    }
            }
            lines.Add("data_" + folder + ".zip|" + Md5(zip));
        }
        File.WriteAllLines(Path.Combine(output, "files.txt"), lines);
        return output;
    }

    static string Md5(string file)
    {
        using (MD5 md5 = MD5.Create())
            return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(file))).Replace("-", "").ToLowerInvariant();
    }

    static object Table(string name, string json)
    {
        Assembly game = typeof(Util).Assembly;
        Type tableType = game.GetType("garravex." + name + "Table", false, true) ?? throw new InvalidOperationException("no table class garravex." + name + "Table");
        object table = Activator.CreateInstance(tableType);
        tableType.GetProperty("tname").SetValue(table, name);
        IList rows = (IList)tableType.GetProperty("tlist").GetValue(table);
        Type rowType = rows.GetType().GetGenericArguments()[0];
        foreach (JsonData item in (IList)JsonMapper.ToObject(json))
        {
            object row = Activator.CreateInstance(rowType);
            foreach (string key in ((IDictionary)item).Keys)
            {
                PropertyInfo p = rowType.GetProperty(key) ?? throw new InvalidOperationException(name + " has no field " + key);
                if (p.CanWrite) p.SetValue(row, Value(item[key], p.PropertyType));
                else foreach (JsonData e in (IList)item[key]) ((IList)p.GetValue(row)).Add(Value(e, p.PropertyType.GetGenericArguments()[0]));
            }
            rows.Add(row);
        }
        return table;
    }

    static object Value(JsonData v, Type type)
    {
        if (type == typeof(string)) return v.IsString ? (string)v : v.ToJson();
        if (type == typeof(bool)) return v.IsBoolean ? (bool)v : Convert.ToInt64(v.ToString()) != 0;
        return Convert.ChangeType(v.IsString ? (string)v : v.ToString(), type, System.Globalization.CultureInfo.InvariantCulture);
    }
}
