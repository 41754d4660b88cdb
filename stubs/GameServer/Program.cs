// Stand-in of the game's server: an HttpListener on 127.0.0.1 that answers login.php with the game
// data (src/Resources/gamedata.json) and prints the purchases that purchase.php reports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Starts the server in this process, for the console program and for tests.
/// </summary>
public static class GameServer
{
    /// <summary>
    /// Listens on http://127.0.0.1:port/ (port 0 picks a free one) and answers with the game data
    /// read from dataPath, by default gamedata.json beside the program.
    /// </summary>
    public static RunningGameServer Start(int port, string dataPath = null)
    {
        if (port == 0)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        return new RunningGameServer(port, dataPath ?? Path.Combine(AppContext.BaseDirectory, "gamedata.json"));
    }
}

public sealed class RunningGameServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly string dataPath;
    readonly List<string> purchases = new List<string>();

    /// <summary>The base URL, ending with a slash, as FetchScript.domain takes it.</summary>
    public string Url { get; }

    /// <summary>The items reported by purchase.php so far, in order.</summary>
    public IReadOnlyList<string> Purchases
    {
        get { lock (purchases) { return purchases.ToArray(); } }
    }

    internal RunningGameServer(int port, string dataPath)
    {
        this.dataPath = dataPath;
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                return;
            }
            Answer(context);
        }
    }

    void Answer(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        int status = 200;
        string body;
        string contentType = "text/plain; charset=utf-8";
        string path = request.Url.AbsolutePath;

        if (request.HttpMethod == "GET" && path == "/login.php")
        {
            Console.WriteLine("login UID=" + request.QueryString["UID"] + " FBID=" + request.QueryString["FBID"]);
            body = File.ReadAllText(dataPath);
            contentType = "application/json; charset=utf-8";
        }
        else if (request.HttpMethod == "GET" && path == "/purchase.php")
        {
            string item = request.QueryString["item"];
            Console.WriteLine("purchase UID=" + request.QueryString["UID"] + " FBID=" + request.QueryString["FBID"] + " item=" + item);
            lock (purchases) { purchases.Add(item); }
            body = "ok";
        }
        else
        {
            status = 404;
            body = "not found";
        }

        byte[] bytes = Encoding.UTF8.GetBytes(body);
        context.Response.StatusCode = status;
        context.Response.ContentType = contentType;
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    public void Stop()
    {
        if (listener.IsListening)
        {
            listener.Stop();
        }
        listener.Close();
    }

    public void Dispose()
    {
        Stop();
    }
}

static class Program
{
    /// <summary>
    /// Arguments: [port (default 8080)] [path of the game data JSON].
    /// Runs until Ctrl+C.
    /// </summary>
    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        string dataPath = args.Length > 1 ? args[1] : null;

        using (RunningGameServer server = GameServer.Start(port, dataPath))
        {
            Console.WriteLine("game server listening on " + server.Url);
            ManualResetEventSlim stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.Wait();
        }
    }
}
