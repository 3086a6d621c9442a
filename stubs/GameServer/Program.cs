// Stand-in for the game server: a small TCP server on 127.0.0.1 (port from GAME_SERVER_PORT or the
// first argument, default 13000, the port the game's NetworkManager dials). It accepts connections
// and logs them; each connection is served on its own thread until the client closes it.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

static class Program
{
    static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int p) ? p : 13000;
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("server: listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        string who = client.Client.RemoteEndPoint.ToString();
        Console.WriteLine("server: connection from " + who);
        using (client)
        {
            NetworkStream stream = client.GetStream();
            byte[] buffer = new byte[4096];
            try { while (stream.Read(buffer, 0, buffer.Length) > 0) { } }
            catch (Exception e) { Console.WriteLine("server: " + who + " " + e.Message); }
        }
        Console.WriteLine("server: " + who + " closed");
    }
}
