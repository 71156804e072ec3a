using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;

// Starts the game-server stand-in once, in-process on a free loopback port, and points NetworkConfig at it.
public static class ServerFixture
{
    private static string url;
    public static readonly HttpClient Http = new HttpClient();

    public static string Url
    {
        get
        {
            if (url != null) return url;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string res = Path.Combine(AppContext.BaseDirectory, "res");
            new Thread(() => GameServer.Program.Main(new[] { port.ToString(), res })) { IsBackground = true }.Start();
            url = "http://127.0.0.1:" + port;
            GameServer.Program.Listening.Wait(TimeSpan.FromSeconds(10));
            ConfigAssets.NetworkConfigAsset.debugHost = url;
            return url;
        }
    }

    public static string Requests(string path) => Http.GetStringAsync(Url + "/requests?path=" + path).Result;
}
