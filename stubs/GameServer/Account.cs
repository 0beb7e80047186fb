// Stand-in of the game's server (not the real one): title screen, login, the account snapshot
// (gamedata), tutorial steps, deck, card upgrades, referrals, promo codes and daily rewards.
using System.Globalization;

namespace GameServerStandIn;

public partial class GameServer
{
    // ---- checkversion: maintenance:..|eta:..|message:..|version:ok|wrong
    string CheckVersion(Form f)
    {
        var v = State.Version;
        string version = f["version"] == v.Accepted ? "ok" : "wrong";
        return $"maintenance:{v.Maintenance}|eta:{v.Eta}|message:{v.Message}|version:{version}";
    }

    // ---- login: login-is-SuccessFul | Email not registered | wrong password
    string Login(Form f)
    {
        var p = State.ByEmail(f["Email"]);
        if (p == null) return "Email not registered";
        return p.Password == f["Password"] ? "login-is-SuccessFul" : "wrong password";
    }

    // ---- forgot: sent | notfound (no state change)
    string Forgot(Form f) => State.ByEmail(f["UserEmail"]) != null ? "sent" : "notfound";

    // ---- gamedata: the account snapshot, one record (1487 fields + 3 per referral)
    string GameData(Form f)
    {
        var p = State.ByEmail(f["UserEmail"]);
        if (p == null) return "unknown";
        NewDay(p);
        return BuildGameData(p);
    }

    /// <summary>
    /// The gamedata record. Order matters for the client's first-match parser:
    /// id: comes before fightid:, and each ranked* field before its unranked* twin.
    /// </summary>
    public string BuildGameData(Player p)
    {
        var fields = new List<string>(1500);
        void Add(string key, object value) => fields.Add(key + Convert.ToString(value, CultureInfo.InvariantCulture));

        Add("id:", p.Id);
        Add("referrer:", p.Referrer);
        Add("hash:", p.Hash);
        Add("displayname:", p.DisplayName);
        Add("practicecounter:", p.PracticeCounter);
        Add("purchasedcoins:", p.PurchasedCoins);
        Add("playervip:", p.PlayerVip);
        Add("score:", p.Score);
        Add("level:", p.Level);
        Add("coinsowned:", p.Coins);
        Add("gems:", p.Gems);
        Add("firstlogin:", p.FirstLogin);
        Add("justregistered:", p.JustRegistered);
        Add("dailyplayedpvp:", p.DailyPlayedPvp);
        Add("dailyplayednumber:", p.DailyPlayedNumber);
        Add("rankedplayedtoday:", p.RankedPlayedToday);
        Add("unrankedplayedtoday:", p.UnrankedPlayedToday);
        Add("rankedwontoday:", p.RankedWonToday);
        Add("unrankedwontoday:", p.UnrankedWonToday);
        Add("rankedplayedclaimed:", p.RankedPlayedClaimed);
        Add("unrankedplayedclaimed:", p.UnrankedPlayedClaimed);
        Add("rankedwonclaimed:", p.RankedWonClaimed);
        Add("unrankedwonclaimed:", p.UnrankedWonClaimed);
        Add("showupdates:", p.ShowUpdates);
        Add("apkrelease:", p.ApkRelease);
        Add("fightid:", p.FightId);
        Add("updatestext:", p.UpdatesText);
        for (int k = 1; k <= 10; k++) Add($"vip{k}:", State.Vip[k - 1]);
        for (int k = 1; k <= 12; k++)
        {
            var t = State.Tutorial[k - 1];
            Add($"tutcardid{k}:", t.Card);
            Add($"tutcardamount{k}:", t.Amount);
        }
        for (int s = 1; s <= Data.DeckSize; s++) Add($"deck{s:00}:", p.Deck[s - 1]);
        for (int n = 1; n <= Data.CardCount; n++) Add($"card{n:00}:", p.Count[n]);
        for (int n = 1; n <= Data.CardCount; n++) Add($"level{n:00}:", p.CardLevel[n]);
        Add("referralcount:", p.Referrals.Count);
        for (int i = 1; i <= p.Referrals.Count; i++)
        {
            var r = p.Referrals[i - 1];
            Add($"referralid{i}:", r.Id);
            Add($"referraldisplay{i}:", r.Display);
            Add($"refercollected{i}:", r.Collected);
        }
        // Catalogue keys carry no colon: the value follows the key directly.
        for (int n = 1; n <= Data.CardCount; n++)
        {
            var c = State.Cards[n - 1];
            Add($"card{n}cardname", c.Name);
            Add($"card{n}cardtitle", c.Title);
            Add($"card{n}cardrarity", c.Rarity);
            Add($"card{n}cardactive", c.Active);
            for (int k = 1; k <= 4; k++) Add($"card{n}cardtext{k}", c.Text[k - 1]);
            for (int k = 1; k <= 5; k++) Add($"card{n}cardstat{k}", c.Stats[k - 1]);
        }
        foreach (var rarity in new[] { "white", "green", "blue", "purple", "orange" })
            for (int k = 1; k <= 9; k++) Add($"need{rarity}{k}:", State.NeedFor(rarity, k));
        for (int i = 1; i <= 15; i++)
        {
            var s = State.ShopById(i);
            Add($"shopid{i}:", s.Id);
            Add($"shoptitle{i}:", s.Title);
            Add($"shopimagename{i}:", s.Image);
            Add($"shoptypeone{i}:", s.TypeOne);
            Add($"shopquantityone{i}:", s.QuantityOne);
            Add($"shoptypetwo{i}:", s.TypeTwo);
            Add($"shopquantitytwo{i}:", s.QuantityTwo);
            Add($"shoptypethree{i}:", s.TypeThree);
            Add($"shopquantitythree{i}:", s.QuantityThree);
            Add($"shopcurrency{i}:", s.Currency);
            Add($"shopcost{i}:", s.Cost);
        }
        return string.Join("|", fields);
    }

    /// <summary>Daily reset (the stand-in's own rule): on the first gamedata of a new UTC day the
    /// today-counters, claimed flags and dailyplayedpvp go back to 0.</summary>
    void NewDay(Player p)
    {
        string today = DateTime.UtcNow.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        if (p.Day == today) return;
        p.Day = today;
        p.RankedPlayedToday = p.UnrankedPlayedToday = p.RankedWonToday = p.UnrankedWonToday = 0;
        p.RankedPlayedClaimed = p.UnrankedPlayedClaimed = p.RankedWonClaimed = p.UnrankedWonClaimed = 0;
        p.DailyPlayedPvp = 0;
    }

    // ---- justregistered: tutorial steps; success | nametaken | fail
    string JustRegistered(Form f)
    {
        var p = State.ById(f["ID"]);
        if (p == null) return "fail";
        switch (f["justregistered"])
        {
            case "submitusername":
            {
                string name = f["value"];
                if (name.Trim().Length == 0 || name.IndexOfAny(new[] { '|', ';', ':' }) >= 0) return "fail";
                if (State.Players.Any(o => o != p && string.Equals(o.DisplayName, name, StringComparison.OrdinalIgnoreCase)))
                    return "nametaken";
                p.DisplayName = name;
                p.JustRegistered = 2;
                return "success";
            }
            case "tutorialEnds":
            case "repeatTutorialEnds":
                p.JustRegistered = 0;
                return "success";
            case "repeatTutorial":
                p.JustRegistered = 11;
                return "success";
            case "firstpack":
                // The client can send it twice for one pack; the repeat changes nothing.
                if (p.JustRegistered == 3) return "success";
                if (p.JustRegistered != 2) return "fail";
                p.JustRegistered = 3;
                for (int k = 1; k <= 6; k++)
                {
                    var t = State.Tutorial[k - 1];
                    p.Deck[k - 1] = t.Card;
                    p.Count[t.Card] = t.Amount; // set, not add
                }
                return "success";
            case "secondpack":
                if (p.JustRegistered == 6) return "success";
                if (p.JustRegistered != 5) return "fail";
                p.JustRegistered = 6;
                for (int k = 7; k <= 12; k++)
                {
                    var t = State.Tutorial[k - 1];
                    p.Count[t.Card] = t.Amount;
                }
                return "success";
            default:
                return "fail";
        }
    }

    // ---- savedeck: deck1..deck30 (not padded); reply text is ignored by the client
    string SaveDeck(Form f)
    {
        var p = State.ById(f["ID"]);
        if (p == null) return "failed";
        var deck = new int[Data.DeckSize];
        for (int s = 1; s <= Data.DeckSize; s++)
        {
            int? id = f.Int("deck" + s);
            if (id == null || (id != 0 && State.CardById(id.Value) == null)) return "failed";
            deck[s - 1] = id.Value;
        }
        p.Deck = deck;
        return "saved";
    }

    // ---- upgradecard: success | alreadylevelten | fail
    string UpgradeCard(Form f)
    {
        var p = State.ById(f["ID"]);
        int? n = f.Int("CardNumber");
        if (p == null || n == null || State.CardById(n.Value) == null) return "fail";
        if (p.JustRegistered == 4)
        {
            // First tutorial: the client credited needwhite1 copies of tutcardid3 at step 4
            // (MainMenu.TakeCards) and moves to step 5 after this upgrade, neither sent.
            p.Count[State.Tutorial[2].Card] += State.NeedFor("white", 1);
            p.JustRegistered = 5;
        }
        int card = n.Value;
        int level = p.CardLevel[card];
        if (level >= 10) return "alreadylevelten";
        int need = State.NeedFor(State.CardById(card).Rarity, level);
        if (p.Count[card] < need) return "fail";
        p.Count[card] = p.Count[card] - need + 1;
        p.CardLevel[card] = level + 1;
        return "success";
    }

    // ---- referrals: submitreferrer / claimreferral; success | invalid
    string Referrals(Form f)
    {
        var p = State.ById(f["ID"]);
        if (p == null) return "invalid";
        long reward = ReferralReward();
        switch (f["Type"])
        {
            case "submitreferrer":
            {
                if (p.Referrer != "0") return "invalid";
                string code = f["Value"].Trim();
                var owner = State.Players.FirstOrDefault(o => o != p && string.Equals(o.Hash, code, StringComparison.OrdinalIgnoreCase));
                if (owner == null) return "invalid";
                p.Referrer = "1";
                p.Coins += reward;
                owner.Referrals.Add(new Referral { Id = p.Id, Display = p.DisplayName, Collected = 0 });
                return "success";
            }
            case "claimreferral":
            {
                // The client sends the referral id from its panel (AccountReferralButton).
                var r = p.Referrals.FirstOrDefault(x => x.Id == f["referralid"].Trim());
                if (r == null || r.Collected != 0) return "invalid";
                r.Collected = 1;
                p.Coins += reward + 500;
                return "success";
            }
            default:
                return "invalid";
        }
    }

    /// <summary>The referral reward is the price of shop item 2 (the client reads shopcost2:).</summary>
    long ReferralReward() =>
        long.Parse(State.ShopById(2).Cost, CultureInfo.InvariantCulture);

    // ---- prmosubmitted: "5,000 Coins Added" | Promo already redeemed | Invalid Code
    string Promo(Form f)
    {
        var p = State.ById(f["id"]); // lower-case id
        if (p == null) return "Invalid Code";
        string code = f["promocode"].Trim();
        var promo = State.Promos.FirstOrDefault(x => string.Equals(x.Code, code, StringComparison.OrdinalIgnoreCase));
        if (promo == null) return "Invalid Code";
        if (p.Redeemed.Contains(promo.Code, StringComparer.OrdinalIgnoreCase)) return "Promo already redeemed";
        p.Redeemed.Add(promo.Code);
        p.Coins += promo.Coins;
        // The client credits a fixed 5000 on the exact text "5,000 Coins Added".
        return string.Format(CultureInfo.InvariantCulture, "{0:n0} Coins Added", promo.Coins);
    }

    // ---- claimquest: echo the quest word | failed
    string ClaimQuest(Form f)
    {
        var p = State.ById(f["ID"]);
        if (p == null) return "failed";
        string q = f["questClaim"];
        switch (q)
        {
            case "rankedPlayed":
                if (p.RankedPlayedClaimed != 0 || p.RankedPlayedToday < 5) return "failed";
                p.RankedPlayedClaimed = 1; p.Coins += 1000; return q;
            case "unrankedPlayed":
                if (p.UnrankedPlayedClaimed != 0 || p.UnrankedPlayedToday < 5) return "failed";
                p.UnrankedPlayedClaimed = 1; p.Coins += 750; return q;
            case "rankedWon":
                if (p.RankedWonClaimed != 0 || p.RankedWonToday < 2) return "failed";
                p.RankedWonClaimed = 1; p.Coins += 500; return q;
            case "unrankedWon":
                if (p.UnrankedWonClaimed != 0 || p.UnrankedWonToday < 2) return "failed";
                p.UnrankedWonClaimed = 1; p.Coins += 250; return q;
            default:
                return "failed";
        }
    }

    // ---- claimdailyplay: the card id won | failed
    string ClaimDailyPlay(Form f)
    {
        var p = State.ById(f["ID"]);
        if (p == null || p.DailyPlayedPvp != 1) return "failed";
        int card = Rng.Next(1, Data.CardCount + 1);
        p.Count[card] += p.PlayerVip + 1;
        p.DailyPlayedNumber += 1;
        p.DailyPlayedPvp = 2;
        return N(card);
    }
}
