// Stand-in of the game's server (not the real one): player-against-player queues, matches and
// their logs, the match against the computer, results and leaderboards.
// The clients decide every round; this stand-in pairs, stores and relays (the first write counts).
using System.Globalization;

namespace GameServerStandIn;

/// <summary>One log entry: entry 0 is the selection round, entry t round t.</summary>
public class LogEntry
{
    public int Turn { get; set; }
    public DateTime Time { get; set; }
    /// <summary>Side that picks the stat this round (0 in the selection round).</summary>
    public int PlayerControl { get; set; }
    /// <summary>The stat of the round, "blank" until the first one is written.</summary>
    public string Stat { get; set; } = "blank";
    public string P1Card { get; set; } = "0";
    public string P1Stat { get; set; } = "0";
    public string P2Card { get; set; } = "0";
    public string P2Stat { get; set; } = "0";
    /// <summary>0 = not decided; selection round: the side that starts; a round: 1, 2 or 3 (tie).</summary>
    public int Winner { get; set; }
}

/// <summary>One match. Side 1 and side 2; a side whose Id is ComputerId is the computer.</summary>
public class Match
{
    public long Id { get; set; }
    /// <summary>unranked, aimatch, or the ladder: ranked0, rankedX, ranked1_5, ranked6_10.</summary>
    public string Type { get; set; }
    public DateTime Start { get; set; }
    /// <summary>Index 1 and 2 are the sides (index 0 unused).</summary>
    public string[] PlayerId { get; } = new string[3];
    public string[] Name { get; } = new string[3];
    public int[] Level { get; } = new int[3];
    /// <summary>Deck of each side: card id per slot 1..30 (index 0 unused), 0 = empty.</summary>
    public int[][] Cards { get; } = { null, new int[Data.DeckSize + 1], new int[Data.DeckSize + 1] };
    /// <summary>Level of the card in each slot, copied at the match start.</summary>
    public int[][] Levels { get; } = { null, new int[Data.DeckSize + 1], new int[Data.DeckSize + 1] };
    /// <summary>Selection-round slot of each side, "0" = none yet.</summary>
    public string[] Selected { get; } = { null, "0", "0" };
    public List<LogEntry> Log { get; } = new();
    /// <summary>The result a side reported at battleover (0 = not yet): 1, 2 or 3 (draw).</summary>
    public int[] Reported { get; } = new int[3];
    /// <summary>The match result: the first result reported (0 = open).</summary>
    public int Result { get; set; }
    /// <summary>Every player side has reported its result (the computer reports none).</summary>
    public bool Finished => Enumerable.Range(1, 2).All(side => IsComputer(side) || Reported[side] != 0);

    public int SideOf(string id) => PlayerId[1] == id ? 1 : PlayerId[2] == id ? 2 : 0;

    public bool IsComputer(int side) => PlayerId[side] == GameServer.ComputerId;

    /// <summary>The n-th filled slot of a side (n from 1), or 0 when the deck has fewer cards.</summary>
    public int FilledSlot(int side, int n)
    {
        for (int x = 1; x <= Data.DeckSize; x++)
            if (Cards[side][x] > 0 && --n == 0) return x;
        return 0;
    }

    /// <summary>The log entry of a turn, adding the entries up to it when the log has not reached it.</summary>
    public LogEntry Entry(int turn)
    {
        while (Log.Count <= turn)
        {
            int t = Log.Count;
            int starter = Log.Count > 0 ? Log[0].Winner : 0;
            Log.Add(new LogEntry
            {
                Turn = t,
                Time = DateTime.Now,
                PlayerControl = t == 0 || starter == 0 ? 0 : t % 2 == 1 ? starter : 3 - starter,
            });
        }
        return Log[turn];
    }
}

public partial class GameServer
{
    /// <summary>Player id of the computer side in a match against the computer.</summary>
    public const string ComputerId = "0";

    static readonly string[] Ladders = { "ranked0", "rankedX", "ranked1_5", "ranked6_10" };
    static readonly string[] Stats = { "Height", "Length", "Wingspan", "Weight", "Speed" };

    /// <summary>Waiting players per ladder (unranked or a ranked ladder), first come first paired.</summary>
    public Dictionary<string, List<string>> Queues { get; } = new();

    /// <summary>Every match by id; a player's current one is Player.FightId.</summary>
    public Dictionary<long, Match> Matches { get; } = new();

    long lastMatchId;

    static string Date(DateTime t) => t.ToString("yyyy-MM-dd HH_mm_ss", CultureInfo.InvariantCulture);

    Match CurrentMatch(Player p) =>
        p != null && p.FightId != 0 && Matches.TryGetValue(p.FightId, out var m) ? m : null;

    void Unqueue(string id)
    {
        foreach (var q in Queues.Values) q.Remove(id);
    }

    /// <summary>Makes a match between two players (the computer when second is null).</summary>
    public Match CreateMatch(string type, Player first, Player second)
    {
        var m = new Match { Id = ++lastMatchId, Type = type, Start = DateTime.Now };
        Seat(m, 1, first);
        if (second != null) Seat(m, 2, second);
        else
        {
            // The computer: 30 cards drawn from the catalogue, at the levels of the player's own cards.
            m.PlayerId[2] = ComputerId;
            m.Name[2] = "Computer";
            m.Level[2] = first.Level;
            var pool = Enumerable.Range(1, Data.CardCount).OrderBy(_ => Rng.Next()).Take(Data.DeckSize).ToArray();
            for (int x = 1; x <= Data.DeckSize; x++)
            {
                m.Cards[2][x] = pool[x - 1];
                m.Levels[2][x] = Math.Max(1, m.Levels[1][x]);
            }
        }
        m.Entry(0);
        Matches[m.Id] = m;
        return m;
    }

    void Seat(Match m, int side, Player p)
    {
        Unqueue(p.Id);
        p.FightId = m.Id;
        m.PlayerId[side] = p.Id;
        m.Name[side] = p.DisplayName;
        m.Level[side] = p.Level;
        for (int x = 1; x <= Data.DeckSize; x++)
        {
            int card = p.Deck[x - 1];
            m.Cards[side][x] = card;
            m.Levels[side][x] = card > 0 ? p.CardLevel[card] : 0;
        }
    }

    // ---- queue: ID, gametype, queuetype queue|checking|cancel; queue:queued|matchmade|cancelled|count:n
    string Queue(Form f)
    {
        var p = State.ById(f["ID"]);
        if (p == null) return "queue:cancelled|count:0";
        if (CurrentMatch(p) is { Finished: false }) return "queue:matchmade|count:0";
        string ladder = f["gametype"];
        switch (f["queuetype"])
        {
            case "queue":
                if (ladder != "unranked" && !Ladders.Contains(ladder)) return "queue:cancelled|count:0";
                var q = Queues.TryGetValue(ladder, out var list) ? list : Queues[ladder] = new List<string>();
                if (!q.Contains(p.Id))
                {
                    Unqueue(p.Id);
                    q.Add(p.Id);
                }
                if (q.Count >= 2)
                {
                    var first = State.ById(q[0]);
                    var second = State.ById(q[1]);
                    CreateMatch(ladder, first, second);
                    if (p == first || p == second) return "queue:matchmade|count:0";
                }
                return "queue:queued|count:" + N(q.Count);
            case "checking":
                // The ranked poll names no ladder: the player is found by id alone.
                var waiting = Queues.Values.FirstOrDefault(l => l.Contains(p.Id));
                return waiting == null ? "queue:cancelled|count:0" : "queue:queued|count:" + N(waiting.Count);
            case "cancel":
                // A cancel may name another ladder than the one joined: it leaves every queue.
                Unqueue(p.Id);
                return "queue:cancelled|count:0";
            default:
                return "queue:cancelled|count:0";
        }
    }

    // ---- aimatch: ID, gametype=unranked; successful (a match against the computer) | noai
    string AiMatch(Form f)
    {
        var p = State.ById(f["ID"]);
        if (p == null || CurrentMatch(p) is { Finished: false }) return "noai";
        CreateMatch("aimatch", p, null);
        return "successful";
    }

    // ---- battleconnect: ID; the caller's current match, one record
    string BattleConnect(Form f)
    {
        var p = State.ById(f["ID"]);
        var m = CurrentMatch(p);
        if (m == null) return "playerid:0|p1id:-1|p2id:-2";
        int me = m.SideOf(p.Id);
        var fields = new List<string>
        {
            "matchid:" + N(m.Id),
            "matchtype:" + m.Type,
            "playerid:" + p.Id,
        };
        for (int side = 1; side <= 2; side++)
        {
            fields.Add($"p{side}id:" + m.PlayerId[side]);
            fields.Add($"p{side}level:" + N(m.Level[side]));
            fields.Add($"p{side}name:" + m.Name[side]);
            for (int x = 1; x <= Data.DeckSize; x++) fields.Add($"p{side}c{x}:" + N(m.Cards[side][x]));
            for (int x = 1; x <= Data.DeckSize; x++) fields.Add($"p{side}l{x}:" + N(m.Levels[side][x]));
        }
        fields.Add("playercard:" + m.Selected[me]);
        fields.Add("opponentcard:" + m.Selected[3 - me]);
        fields.Add("year:" + N(m.Start.Year));
        fields.Add("month:" + N(m.Start.Month));
        fields.Add("day:" + N(m.Start.Day));
        fields.Add("hour:" + N(m.Start.Hour));
        fields.Add("minute:" + N(m.Start.Minute));
        fields.Add("second:" + N(m.Start.Second));
        fields.Add("servertime:" + Date(DateTime.Now));
        return string.Join("|", fields);
    }

    // ---- fetchbattlelog: MatchID; one record per log entry, each ended by ';'
    string FetchBattleLog(Form f)
    {
        long id = long.TryParse(f["MatchID"], NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : 0;
        if (!Matches.TryGetValue(id, out var m)) return "";
        return string.Concat(m.Log.Select((e, i) =>
            $"logid:{N(i + 1)}|datetime:{Date(e.Time)}|turn:{N(e.Turn)}|playercontrol:{N(e.PlayerControl)}|statselected:{e.Stat}"
            + $"|p1cn:{e.P1Card}|p1cs:{e.P1Stat}|p2cn:{e.P2Card}|p2cs:{e.P2Stat}|winner:{N(e.Winner)};"));
    }

    // ---- battleupdate: ID, gametype, updatetype, turn (+ fields per updatetype)
    string BattleUpdate(Form f)
    {
        var p = State.ById(f["ID"]);
        var m = CurrentMatch(p);
        if (m == null || m.Finished) return "error";
        int me = m.SideOf(p.Id), other = 3 - me;
        int turn = Math.Max(0, f.Int("turn") ?? 0);
        switch (f["updatetype"])
        {
            case "cardselection":
                if (m.Selected[me] == "0") m.Selected[me] = f["cardselected"];
                return OpponentSelection(m, other);
            case "AutoSelectOpponentCard":
                if (m.Selected[other] == "0") m.Selected[other] = f["cardselected"];
                return m.Selected[other];
            case "opponentselectchecker":
                return OpponentSelection(m, other);
            case "selectwinnerrecord":
                var selection = m.Entry(0);
                if (selection.Winner == 0 && f.Int("selectwinner") is 1 or 2) selection.Winner = f.Int("selectwinner").Value;
                if (selection.Winner != 0)
                {
                    m.Entry(1);
                    foreach (var e in m.Log.Where(e => e.Turn > 0 && e.PlayerControl == 0))
                        e.PlayerControl = e.Turn % 2 == 1 ? selection.Winner : 3 - selection.Winner;
                }
                return N(selection.Winner);
            case "statselectedrecord":
                var round = m.Entry(Math.Max(1, turn));
                if (round.Stat == "blank" && Stats.Contains(f["statselected"])) round.Stat = f["statselected"];
                return round.Stat;
            case "opponentplayedchecker":
                var played = m.Entry(Math.Max(1, turn));
                // The computer picks its stat when the player asks for it on the computer's round.
                if (played.Stat == "blank" && m.IsComputer(other) && played.PlayerControl == other)
                    played.Stat = Stats[Rng.Next(Stats.Length)];
                return played.Stat;
            case "round results":
                var result = m.Entry(Math.Max(1, turn));
                if (result.Winner == 0 && f.Int("roundwinner") is >= 1 and <= 3)
                {
                    result.Winner = f.Int("roundwinner").Value;
                    result.P1Card = f["p1cn"];
                    result.P1Stat = f["p1cs"];
                    result.P2Card = f["p2cn"];
                    result.P2Stat = f["p2cs"];
                    var next = m.Entry(result.Turn + 1);
                    if (f.Int("nextturncontrol") is 1 or 2) next.PlayerControl = f.Int("nextturncontrol").Value;
                }
                return "ok";
            default:
                return "error";
        }
    }

    /// <summary>The opponent's selection slot, "0" while it has none; the computer picks its third card at once.</summary>
    static string OpponentSelection(Match m, int other)
    {
        if (m.Selected[other] == "0" && m.IsComputer(other)) m.Selected[other] = N(m.FilledSlot(other, 3));
        return m.Selected[other];
    }

    // ---- battleover: ID, winner (1, 2, 3 = draw), optional videowatched; reply ok
    string BattleOver(Form f)
    {
        var p = State.ById(f["ID"]);
        var m = CurrentMatch(p);
        if (m == null) return "error";
        int me = m.SideOf(p.Id);
        int winner = f.Int("winner") ?? 0;
        if (m.Result == 0 && winner is >= 1 and <= 3) m.Result = winner;
        m.Reported[me] = winner is >= 1 and <= 3 ? winner : m.Result;

        // The same reward the client shows: floor(10 x VIP) + 100 for a win or draw, + 50 for a
        // loss, x3 with the video; a draw counts as a win for the daily counters.
        bool won = m.Reported[me] == me || m.Reported[me] == 3;
        long reward = (long)Math.Floor(100.0 / 10 * p.PlayerVip) + (won ? 100 : 50);
        if (f["videowatched"] == "videowatched") reward *= 3;
        p.Coins += reward;
        bool ranked = Ladders.Contains(m.Type);
        if (ranked)
        {
            p.RankedPlayedToday++;
            if (won) p.RankedWonToday++;
            // Ladder score: 3 for a win, 1 for a draw.
            p.Ladder[m.Type] = p.Ladder.GetValueOrDefault(m.Type) + (m.Reported[me] == 3 ? 1 : m.Reported[me] == me ? 3 : 0);
        }
        else
        {
            p.UnrankedPlayedToday++;
            if (won) p.UnrankedWonToday++;
        }
        if (p.DailyPlayedPvp == 0) p.DailyPlayedPvp = 1;
        p.FightId = 0;
        return "ok";
    }

    // ---- fetchleaderboard: ID; the caller's score and position and the top ten of each ladder
    string FetchLeaderboard(Form f)
    {
        var p = State.ById(f["ID"]);
        var fields = new List<string>();
        foreach (var ladder in Ladders)
            fields.Add($"playerladder{ladder}score:" + N(p?.Ladder.GetValueOrDefault(ladder) ?? 0));
        var tables = Ladders.ToDictionary(l => l, l => State.Players
            .Where(o => o.Ladder.GetValueOrDefault(l) > 0)
            .OrderByDescending(o => o.Ladder[l]).ThenBy(o => o.Id, StringComparer.Ordinal).ToList());
        foreach (var ladder in Ladders)
        {
            int at = p == null ? -1 : tables[ladder].IndexOf(p);
            fields.Add($"player{ladder}position:" + (at < 0 ? "n/a" : N(at + 1)));
        }
        foreach (var ladder in Ladders)
            for (int k = 1; k <= 10; k++)
            {
                var o = tables[ladder].ElementAtOrDefault(k - 1);
                fields.Add($"nameladder{ladder}_{k}:" + (o?.DisplayName ?? "-"));
                fields.Add($"scoreladder{ladder}_{k}:" + N(o?.Ladder[ladder] ?? 0));
            }
        return string.Join("|", fields);
    }
}
