/*
 * Holds a total size, a restart flag and a string map.
 */
using System.Collections.Generic;

public class UpdateInfo
{
    public long totalSize;
    public bool bRestart;
    public Dictionary<string, string> dict = new Dictionary<string, string>();
}
