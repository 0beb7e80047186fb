// Stand-in of the game's server (not the real one): the result of a practice match against the
// computer, unityttdinobattleoverai.php. The match itself runs on the client.
namespace GameServerStandIn;

public partial class GameServer
{
    // ---- battleoverai: ID, winner (1 human, 2 computer, 3 draw), optional videowatched; reply ok
    string BattleOverAi(Form f)
    {
        var p = State.ById(f["ID"]);
        if (p == null) return "error";
        int winner = f.Int("winner") ?? 0;
        if (winner is < 1 or > 3)
            return "ok"; // winner 0: BattleUnranked's ad-failed PvP report; the PvP result belongs to battleover
        bool won = winner != 2; // a draw pays as a win
        if (p.JustRegistered == 3 || p.JustRegistered == 11)
        {
            // Tutorial match (BattlePracticeAI): fixed rewards, next tutorial step.
            p.JustRegistered += 1;
            p.Coins += won ? 100 : 50;
        }
        else
        {
            // BattlePracticeAInoTutorial: floor(10 x VIP) + 100 (win/draw) or + 50 (loss), x3 with the video.
            long reward = (long)Math.Floor(100.0 / 10 * p.PlayerVip) + (won ? 100 : 50);
            if (f["videowatched"] == "videowatched") reward *= 3;
            p.Coins += reward;
        }
        return "ok";
    }
}
