// Stand-in of the game's server (not the real one): a console program that serves the game's
// *.php paths on 127.0.0.1 with System.Net.HttpListener, state in memory (see Data.cs).
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace GameServerStandIn;

public static class Program
{
    /// <summary>Usage: GameServer [port (default 5080)] [data file (default gamedata.json beside the program)]</summary>
    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 5080;
        string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "gamedata.json");
        var server = new GameServer(dataFile);
        port = server.Start(port);
        Console.WriteLine($"GameServer listening on http://127.0.0.1:{port}");
        var stop = new ManualResetEventSlim();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
        AppDomain.CurrentDomain.ProcessExit += (_, _) => stop.Set();
        stop.Wait();
        server.Stop();
        return 0;
    }
}

/// <summary>
/// The server stand-in. Routes on the file name of the request path only (the client's host names
/// differ). Every known path answers HTTP 200, text/plain, the exact text with no trailing newline.
/// </summary>
public partial class GameServer
{
    readonly object gate = new();
    HttpListener listener;

    public GameServer(string dataFile)
    {
        State = Data.Load(dataFile);
    }

    /// <summary>Lock held while a request is answered; a test that changes State while the server runs can take it.</summary>
    public object SyncRoot => gate;

    /// <summary>The live state; a test may read or change it (lock on it while the server runs, or change it between requests).</summary>
    public Data State { get; }

    /// <summary>False (default): the real-money purchase answers unpaid. Only a test's own call sets it.</summary>
    public bool CoinPurchasePaid { get; set; }

    /// <summary>Random source for pack draws and daily cards; a test may replace it with a seeded one.</summary>
    public Random Rng { get; set; } = new();

    /// <summary>Starts listening on 127.0.0.1:port (0 = a free port) and returns the port.</summary>
    public int Start(int port)
    {
        for (int attempt = 0; ; attempt++)
        {
            int p = port != 0 ? port : FreePort();
            var l = new HttpListener();
            l.Prefixes.Add($"http://127.0.0.1:{p}/");
            try { l.Start(); }
            catch (HttpListenerException) when (port == 0 && attempt < 5) { l.Close(); continue; }
            listener = l;
            _ = Task.Run(() => Loop(l));
            return p;
        }
    }

    public void Stop()
    {
        var l = listener;
        listener = null;
        if (l == null) return;
        try { l.Stop(); } catch (ObjectDisposedException) { }
        l.Close();
    }

    static int FreePort()
    {
        var t = new TcpListener(IPAddress.Loopback, 0);
        t.Start();
        int p = ((IPEndPoint)t.LocalEndpoint).Port;
        t.Stop();
        return p;
    }

    async Task Loop(HttpListener l)
    {
        while (l.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await l.GetContextAsync(); }
            catch (Exception) { return; } // stopped
            _ = Task.Run(() => Serve(ctx));
        }
    }

    void Serve(HttpListenerContext ctx)
    {
        try
        {
            string body;
            using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                body = r.ReadToEnd();
            var form = ParseForm(body);
            string name = Path.GetFileName(ctx.Request.Url?.AbsolutePath ?? "");
            string reply = Handle(name, form);
            if (reply == null)
            {
                ctx.Response.StatusCode = 404;
                reply = "unknown path";
            }
            else ctx.Response.StatusCode = 200;
            byte[] bytes = new UTF8Encoding(false).GetBytes(reply);
            ctx.Response.ContentType = "text/plain";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"GameServer: {e.GetType().Name}: {e.Message}");
            try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
        }
    }

    public static Dictionary<string, string> ParseForm(string text)
    {
        var form = new Dictionary<string, string>();
        if (string.IsNullOrEmpty(text)) return form;
        foreach (var pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string k = WebUtility.UrlDecode(eq < 0 ? pair : pair[..eq]);
            string v = eq < 0 ? "" : WebUtility.UrlDecode(pair[(eq + 1)..]);
            form[k] = v;
        }
        return form;
    }

    /// <summary>
    /// Answers one request: the path's file name and its form fields. Returns the reply text, or
    /// null for a path this stand-in does not serve. Usable from a test without HTTP.
    /// </summary>
    public string Handle(string path, IReadOnlyDictionary<string, string> form)
    {
        var f = new Form(form);
        lock (gate)
        {
            switch (path)
            {
                // Title screen, login, account data (Account.cs)
                case "unityttdinocheckversion.php": return CheckVersion(f);
                case "unityttdinologin.php": return Login(f);
                case "unityttdinoforgot.php": return Forgot(f);
                case "unityttdinogamedata.php": return GameData(f);
                // Tutorial, deck, collection, account, daily rewards (Account.cs)
                case "unityttdinojustregistered.php": return JustRegistered(f);
                case "unityttdinosavedeck.php": return SaveDeck(f);
                case "unityttdinoupgradecard.php": return UpgradeCard(f);
                case "unityttdinoreferrals.php": return Referrals(f);
                case "unityttdinoprmosubmitted.php": return Promo(f);
                case "unityttdinoclaimquest.php": return ClaimQuest(f);
                case "unityttdinoclaimdailyplay.php": return ClaimDailyPlay(f);
                // Shop and billing (Shop.cs)
                case "unityttdinopurchasepack.php": return PurchasePack(f);
                case "unityttdinopurchasecoins.php": return PurchaseCoins(f);
                case "unityttdinocoinsupdate.php": return CoinsUpdate(f);
                // Practice against the computer (Practice.cs)
                case "unityttdinobattleoverai.php": return BattleOverAi(f);

                // Queue, match, battle and leaderboards (Battle.cs)
                case "unityttdinoqueue.php": return Queue(f);
                case "unityttdinoaimatch.php": return AiMatch(f);
                case "unityttdinofetchleaderboard.php": return FetchLeaderboard(f);
                case "unityttdinobattleconnect.php": return BattleConnect(f);
                case "unityttdinofetchbattlelog.php": return FetchBattleLog(f);
                case "unityttdinobattleupdate.php": return BattleUpdate(f);
                case "unityttdinobattleover.php": return BattleOver(f);

                default: return null;
            }
        }
    }

    /// <summary>Read access to the form fields; a missing field reads as "".</summary>
    public sealed class Form
    {
        readonly IReadOnlyDictionary<string, string> fields;
        public Form(IReadOnlyDictionary<string, string> fields) => this.fields = fields ?? new Dictionary<string, string>();
        public string this[string name] => fields.TryGetValue(name, out var v) && v != null ? v : "";
        public int? Int(string name) =>
            int.TryParse(this[name].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : null;
    }

    /// <summary>Invariant number text.</summary>
    static string N(long n) => n.ToString(CultureInfo.InvariantCulture);
}
