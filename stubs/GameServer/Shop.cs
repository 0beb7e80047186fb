// Stand-in of the game's server (not the real one): the shop — card packs for coins or gems, the
// real-money coin purchase (answers unpaid unless a test says otherwise) and the coin balance
// refresh.
using System.Globalization;

namespace GameServerStandIn;

public partial class GameServer
{
    /// <summary>Pack line type to catalogue rarity.</summary>
    static readonly Dictionary<string, string> PackRarity = new()
    {
        ["Common"] = "white", ["Uncommon"] = "green", ["Rare"] = "blue", ["Epic"] = "purple", ["Legendary"] = "orange",
    };

    // ---- purchasepack: result:success|reason:coinpack|gempack|image:..|card1:..|amount1:..|..|card6:..|amount6:..
    //      or result:failed|reason:<text>|image:none
    string PurchasePack(Form f)
    {
        var p = State.ById(f["ID"]);
        if (p == null) return Refused("Unknown player");
        int? id = f.Int("ShopSelection");
        var item = id is >= 1 and <= 10 ? State.ShopById(id.Value) : null;
        if (item == null) return Refused("Unknown pack");
        long cost = long.Parse(item.Cost, CultureInfo.InvariantCulture);
        bool gems = item.Currency == "gems";
        if ((gems ? p.Gems : p.Coins) < cost) return Refused(gems ? "Not enough gems" : "Not enough coins");

        // Draw the cards: QuantityN cards of each line's rarity; equal cards share one slot.
        var slots = new List<(int card, int amount)>();
        foreach (var (type, quantity) in new[] { (item.TypeOne, item.QuantityOne), (item.TypeTwo, item.QuantityTwo), (item.TypeThree, item.QuantityThree) })
        {
            if (!PackRarity.TryGetValue(type, out var rarity)) continue;
            var pool = Enumerable.Range(1, Data.CardCount).Where(n => State.CardById(n).Rarity == rarity).ToArray();
            for (long k = 0; k < quantity; k++)
            {
                int card = pool[Rng.Next(pool.Length)];
                int at = slots.FindIndex(s => s.card == card);
                if (at >= 0) slots[at] = (card, slots[at].amount + 1);
                else if (slots.Count < 6) slots.Add((card, 1));
                else { at = Rng.Next(slots.Count); slots[at] = (slots[at].card, slots[at].amount + 1); } // more than 6 distinct: add to a drawn slot
            }
        }

        if (gems) p.Gems -= cost; else p.Coins -= cost;
        foreach (var (card, amount) in slots) p.Count[card] += amount;

        var fields = new List<string>
        {
            "result:success",
            "reason:" + (gems ? "gempack" : "coinpack"),
            "image:" + item.Image,
        };
        for (int i = 1; i <= 6; i++)
        {
            bool has = i <= slots.Count;
            fields.Add($"card{i}:" + (has ? N(slots[i - 1].card) : "blank"));
            fields.Add($"amount{i}:" + (has ? N(slots[i - 1].amount) : "0"));
        }
        return string.Join("|", fields);
    }

    static string Refused(string reason) => $"result:failed|reason:{reason}|image:none";

    // ---- purchasecoins (real money): "Purchase Success" only when CoinPurchasePaid, else "Purchase Failed"
    string PurchaseCoins(Form f)
    {
        var p = State.ById(f["ID"]);
        int? id = f.Int("ShopSelection");
        var item = id is >= 11 and <= 15 ? State.ShopById(id.Value) : null;
        if (p == null || item == null || !CoinPurchasePaid) return "Purchase Failed";
        p.Coins += item.QuantityOne;
        p.PurchasedCoins += item.QuantityOne;
        p.PlayerVip = VipFor(p.PurchasedCoins);
        return "Purchase Success";
    }

    /// <summary>Highest VIP k with purchasedcoins >= vip{k}, checked upwards as the client does.</summary>
    int VipFor(long purchased)
    {
        int vip = 0;
        while (vip < 10 && purchased >= State.Vip[vip]) vip++;
        return vip;
    }

    // ---- coinsupdate: the stored coin balance as a plain number
    string CoinsUpdate(Form f)
    {
        var p = State.ById(f["ID"]);
        return p == null ? "0" : N(p.Coins);
    }
}
