using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

/// <summary>
/// Unpacks the resource zips shipped with the game. The entries keep their folders below the
/// target directory, existing files are overwritten, and an entry pointing outside the target
/// (../) is refused by SharpZipLib. A zip that was not shipped is skipped with an error log.
/// </summary>
public static class ZipHelper
{
    public static void UnZipFolder(string zipFile, string targetDir)
    {
        if (!File.Exists(zipFile))
        {
            Debug.LogError("UnZipFolder: no zip " + zipFile);
            return;
        }
        new FastZip().ExtractZip(zipFile, targetDir, null);
    }
}
