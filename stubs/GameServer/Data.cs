// Stand-in of the game's server (not the real one): the state it keeps in memory, loaded from the
// data file shipped beside it (gamedata.json).
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GameServerStandIn;

/// <summary>The whole server state: global tables and the accounts.</summary>
public class Data
{
    public VersionInfo Version { get; set; } = new();
    /// <summary>Purchased-coin thresholds for VIP 1..10 (index 0 = VIP 1).</summary>
    public long[] Vip { get; set; } = new long[10];
    /// <summary>Copies needed to go from level k to k+1, per rarity (index 0 = level 1).</summary>
    public Dictionary<string, int[]> Need { get; set; } = new();
    /// <summary>The 12 tutorial pack cards (1-6 first pack, 7-12 second pack).</summary>
    public List<TutorialCard> Tutorial { get; set; } = new();
    public List<Promo> Promos { get; set; } = new();
    /// <summary>The card catalogue; card id n is Cards[n-1].</summary>
    public List<Card> Cards { get; set; } = new();
    /// <summary>Shop items 1..15; item id i is Shop[i-1].</summary>
    public List<ShopItem> Shop { get; set; } = new();
    public List<Player> Players { get; set; } = new();

    public const int CardCount = 79;
    public const int DeckSize = 30;

    public Player ById(string id) => Players.FirstOrDefault(p => p.Id == id);

    public Player ByEmail(string email) =>
        Players.FirstOrDefault(p => string.Equals(p.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));

    public Card CardById(int id) => id >= 1 && id <= Cards.Count ? Cards[id - 1] : null;

    public ShopItem ShopById(int id) => Shop.FirstOrDefault(s => s.Id == id);

    /// <summary>Copies needed to upgrade a card of this rarity from this level (0 at level 10 or above).</summary>
    public int NeedFor(string rarity, int level)
    {
        if (level < 1 || level > 9 || !Need.TryGetValue(rarity, out var row)) return 0;
        return row[level - 1];
    }

    static readonly JsonSerializerOptions Json = new()
    {
        PropertyNameCaseInsensitive = true,
        ReadCommentHandling = JsonCommentHandling.Skip,
        AllowTrailingCommas = true,
    };

    public static Data Load(string path)
    {
        var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(path), Json);
        foreach (var p in data.Players) p.Prepare();
        return data;
    }
}

public class VersionInfo
{
    /// <summary>The client version accepted (the client sends Application.version).</summary>
    public string Accepted { get; set; } = "1.0";
    public int Maintenance { get; set; }
    public string Eta { get; set; } = "";
    public string Message { get; set; } = "";
}

public class TutorialCard
{
    public int Card { get; set; }
    public int Amount { get; set; }
}

public class Promo
{
    public string Code { get; set; }
    public long Coins { get; set; }
}

public class Card
{
    /// <summary>Sprite name under Resources/Images; unique.</summary>
    public string Name { get; set; }
    public string Title { get; set; }
    /// <summary>white, green, blue, purple or orange.</summary>
    public string Rarity { get; set; }
    public string Active { get; set; } = "1";
    public string[] Text { get; set; } = { "-", "-", "-", "-" };
    /// <summary>Height, length, wingspan, weight, speed (shown as stat/10 x level).</summary>
    public int[] Stats { get; set; } = new int[5];
}

public class ShopItem
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string Image { get; set; }
    public string TypeOne { get; set; }
    public long QuantityOne { get; set; }
    public string TypeTwo { get; set; } = "blank";
    public long QuantityTwo { get; set; }
    public string TypeThree { get; set; } = "blank";
    public long QuantityThree { get; set; }
    /// <summary>coins (ids 1-5), gems (6-10), or the real-money currency (11-15).</summary>
    public string Currency { get; set; }
    /// <summary>Price as sent to the client (a plain number; a decimal price for ids 11-15).</summary>
    public string Cost { get; set; }
}

public class Referral
{
    /// <summary>Id of the player who entered this player's code.</summary>
    public string Id { get; set; }
    public string Display { get; set; }
    public int Collected { get; set; }
}

/// <summary>One account. Field names follow the gamedata keys.</summary>
public class Player
{
    public string Email { get; set; }
    public string Password { get; set; }
    public string Id { get; set; }
    /// <summary>Own referral code.</summary>
    public string Hash { get; set; }
    /// <summary>"0" = no referrer yet.</summary>
    public string Referrer { get; set; } = "0";
    public string DisplayName { get; set; } = "";
    public int PracticeCounter { get; set; }
    public int Score { get; set; }
    public int Level { get; set; } = 1;
    public int FirstLogin { get; set; }
    public int ShowUpdates { get; set; }
    public int ApkRelease { get; set; }
    public string UpdatesText { get; set; } = "none";
    public long PurchasedCoins { get; set; }
    public int PlayerVip { get; set; }
    public long Coins { get; set; }
    public long Gems { get; set; }
    /// <summary>Tutorial step: 1 new, 0 done, 2..6 and 11..13 in a tutorial.</summary>
    public int JustRegistered { get; set; }
    /// <summary>0 = no PvP today, 1 = played, 2 = day claimed.</summary>
    public int DailyPlayedPvp { get; set; }
    /// <summary>Next calendar day to claim, 1..28.</summary>
    public int DailyPlayedNumber { get; set; } = 1;
    public int RankedPlayedToday { get; set; }
    public int UnrankedPlayedToday { get; set; }
    public int RankedWonToday { get; set; }
    public int UnrankedWonToday { get; set; }
    public int RankedPlayedClaimed { get; set; }
    public int UnrankedPlayedClaimed { get; set; }
    public int RankedWonClaimed { get; set; }
    public int UnrankedWonClaimed { get; set; }
    /// <summary>UTC date (yyyy-MM-dd) the daily counters belong to; empty = today.</summary>
    public string Day { get; set; } = "";

    /// <summary>Current match id, 0 = none. Set and cleared by the battle paths.</summary>
    public long FightId { get; set; }
    /// <summary>Score per ladder (ranked0, rankedX, ranked1_5, ranked6_10), for the battle paths.</summary>
    public Dictionary<string, int> Ladder { get; set; } = new();

    /// <summary>Deck slots 1..30 (card id, 0 = empty); 30 entries in the file.</summary>
    public int[] Deck { get; set; } = new int[Data.DeckSize];
    /// <summary>Owned counts by card id, as written in the file (missing = 0).</summary>
    public Dictionary<int, int> Owned { get; set; } = new();
    /// <summary>Card levels by card id, as written in the file (missing = 1).</summary>
    public Dictionary<int, int> Levels { get; set; } = new();
    public List<Referral> Referrals { get; set; } = new();
    /// <summary>Promo codes this player has redeemed.</summary>
    public List<string> Redeemed { get; set; } = new();

    /// <summary>Owned count of card id n at Count[n] (n = 1..79).</summary>
    [JsonIgnore] public int[] Count { get; } = new int[Data.CardCount + 1];
    /// <summary>Level of card id n at CardLevel[n] (n = 1..79), 1..10.</summary>
    [JsonIgnore] public int[] CardLevel { get; } = Enumerable.Repeat(1, Data.CardCount + 1).ToArray();

    /// <summary>Moves the file's sparse tables into the per-card arrays.</summary>
    internal void Prepare()
    {
        for (int n = 1; n <= Data.CardCount; n++)
        {
            Count[n] = Owned.GetValueOrDefault(n);
            CardLevel[n] = Levels.GetValueOrDefault(n, 1);
        }
        Owned = null;
        Levels = null;
        if (string.IsNullOrEmpty(Day)) Day = DateTime.UtcNow.ToString("yyyy-MM-dd");
    }
}
