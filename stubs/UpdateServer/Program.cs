// Stand-in for the resource update web server (the CDN that Util.GetWebURL names:
// http://localhost:8080/<CurFtpFolderName>/<platform folder>/). It serves the files of one folder
// (the first argument, default "update", which tools/DataGen makes from data/update) as they are:
// version_code.txt, platform.txt, files_diff.txt and the files it lists. The query string (the
// game's cache-buster) is ignored; a missing file answers 404.
using System;
using System.IO;
using System.Net;
using System.Threading;

public static class UpdateServer
{
    static int Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "update", 8080);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    /// <summary>Serves root on http://localhost:port/ until the listener is closed.</summary>
    public static HttpListener Start(string root, int port)
    {
        root = Path.GetFullPath(root) + Path.DirectorySeparatorChar;
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:" + port + "/");
        listener.Start();
        Console.WriteLine("update server: serving " + root + " on http://localhost:" + port + "/");
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                string file = Path.GetFullPath(root + Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/'));
                using (HttpListenerResponse response = context.Response)
                {
                    Console.WriteLine("update server: GET " + context.Request.Url.AbsolutePath + (File.Exists(file) ? "" : " (not found)"));
                    if (!file.StartsWith(root, StringComparison.Ordinal) || !File.Exists(file))
                    {
                        response.StatusCode = 404;
                        continue;
                    }
                    byte[] data = File.ReadAllBytes(file);
                    response.ContentLength64 = data.Length;
                    try { response.OutputStream.Write(data, 0, data.Length); }
                    catch (Exception e) { Console.WriteLine("update server: " + e.Message); }
                }
            }
        }) { IsBackground = true }.Start();
        return listener;
    }
}
