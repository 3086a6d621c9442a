// Makes the data the game ships in Assets/StreamingAssets/<platform folder>/ from the readable
// sources under data/ (run from the repository's root; play.sh and the tests run it):
//   data/tables/<Table>.json   the rows of one configuration table, [{ "Field": value, ... }], written in
//                              the protobuf form of garravex.<Table>Table (tname + tlist) as the file
//                              assetbundle/data/<table in lower case>, where ProtoTool.Load reads it
//   data/<folder>/...          the other files of an asset folder (atlas, data, effect, shader, sprite,
//                              ui, sound), copied as they are
// Each asset folder becomes data_<folder>.zip, and files.txt lists the zips with their md5, as
// GameManager's first-run copy and unzip expect.
// data/update/ is the resource update the update server (stubs/UpdateServer) offers, in the same
// form: version_code.txt and platform.txt, tables/<Table>.json and <folder>/... files. It is written
// to update/<CurFtpFolderName>/<platform folder>/ with the tables and files at their paths under
// Util.DataPath and files_diff.txt listing each as path|md5|size, as Util.GetUpdateInfo reads it.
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
        Console.WriteLine("update: " + MakeUpdate(Path.Combine(root, "data", "update"), Path.Combine(root, "update")));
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

    /// <summary>Writes the update in source into output/<ftp folder>/<platform folder>; returns that folder.</summary>
    public static string MakeUpdate(string source, string output)
    {
        output = Path.Combine(output, default(GameManager.EN_FTP_FOLDER_NAME).ToString(), AppConst.prefix_pc);
        if (Directory.Exists(output)) Directory.Delete(output, true);
        Directory.CreateDirectory(output);
        List<string> diff = new List<string>();
        foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
        {
            string name = Path.GetRelativePath(source, file).Replace('\\', '/');
            bool table = name.StartsWith("tables/");
            string target = !name.Contains('/') ? name : table ? "assetbundle/data/" + Path.GetFileNameWithoutExtension(name).ToLowerInvariant() : "assetbundle/" + name;
            string path = Path.Combine(output, target);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (table)
                using (Stream s = File.Create(path))
                    ProtoBuf.Serializer.NonGeneric.Serialize(s, Table(Path.GetFileNameWithoutExtension(name), File.ReadAllText(file)));
            else
                File.Copy(file, path);
            if (target.Contains('/')) diff.Add(target + "|" + Md5(path) + "|" + new FileInfo(path).Length);
        }
        File.WriteAllLines(Path.Combine(output, "files_diff.txt"), diff);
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
