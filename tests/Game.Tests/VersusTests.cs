/*
 * Plays player-against-player matches with the host as Spike while posting Fern's half straight to
 * GameServer.Handle, then checks the screens and the server's matches, queues, logs and accounts.
 * Tests that start mid-match build the match with CreateMatch and fill its log entries before
 * Spike logs in, so the client resumes from the server's state. Reads of server state that request
 * threads may change are taken under SyncRoot, the lock Handle holds. The last group posts both
 * sides to check the server's own rules: the first write for a turn or pick wins, and only players
 * of one ladder are paired.
 */
using System.Linq;
using Regex = System.Text.RegularExpressions.Regex;
using GameServerStandIn;
using Xunit;

/// <summary>
/// Player against player. The test's host plays Spike (rex, id 101); the other player, Fern (tara,
/// id 102), is played by posting to the server stand-in as her client would.
/// </summary>
public class VersusTests : GameTest
{
	const string Rex = "rex@example.com", Tara = "tara@example.com";

	/// <summary>
	/// Sends Fern's battleupdate as player 102; any extra name, value pairs follow the fixed
	/// fields.
	/// </summary>
	string Fern(string updatetype, int turn, params string[] fields) =>
		Post("unityttdinobattleupdate.php", new[] { "ID", "102", "gametype", "unranked", "updatetype", updatetype, "turn", turn.ToString() }.Concat(fields).ToArray());

	/// <summary>
	/// The match the server has stored under rex's FightId.
	/// </summary>
	Match CurrentMatch() => server.Matches[Account(Rex).FightId];

	/// <summary>Spike clicks his stat every second (a hidden button takes no click); Fern picks Speed on her rounds; until the result shows.</summary>
	string PlayOut(string stat = "Weight")
	{
		Match m = CurrentMatch();
		int fern = m.SideOf("102");
		for (int i = 0; i < 400; i++) {
			LogEntry round;
			// The log is read under the server's lock because request threads append to it while
			// the engine runs.
			lock (server.SyncRoot) {
				round = m.Log.Last();
			}
			// Turn 0 is the opening; on a later turn under Fern's control with no stat yet, Fern
			// answers Speed.
			if (round.Turn > 0 && round.PlayerControl == fern && round.Stat == "blank") {
				Fern("statselectedrecord", round.Turn, "statselected", "Speed");
			}
			// Spike clicks on every step; while it is not his turn the button is hidden and the
			// click does nothing.
			string screen = Do("click Button" + stat + "p1");
			if (screen.Contains("You received")) {
				return screen;
			}
		}
		return Do("show");
	}

	static int Reward(string screen) => int.Parse(Regex.Match(screen, @"You received (\d+) Coins").Groups[1].Value);

	/// <summary>Spike logs in to an unranked match the server holds at this turn, with the earlier rounds won as given.</summary>
	Match ResumeAt(int starter, params int[] roundWinners)
	{
		// Rex is passed first and sits on side 1, Tara on side 2.
		Match m = server.CreateMatch("unranked", Account(Rex), Account(Tara));
		// Both opening picks are already made, so the card selection is over.
		m.Selected[1] = m.Selected[2] = "3";
		// Entry(0) holds the opening; its winner starts turn 1, and each entry t holds the winner
		// of turn t.
		m.Entry(0).Winner = starter;
		for (int t = 1; t <= roundWinners.Length; t++) {
			m.Entry(t).Winner = roundWinners[t - 1];
		}
		// The next entry is created without a winner, leaving that turn open: ResumeAt(1, 1, 2, 1)
		// leaves turn 4 open.
		m.Entry(roundWinners.Length + 1);
		LogIn(Rex, "roar123");
		return m;
	}

	[Fact]
	public void UnrankedMatchBetweenTwoPlayersRunsToTheResultTheServerRecords()
	{
		LogInAndOpen("unranked", Rex, "roar123");
		// Spike alone in the queue reads count one; Fern's queue post then pairs them.
		Assert.Contains("queuenumber: 1", Do("click Button_Play_Unranked"));
		Post("unityttdinoqueue.php", "ID", "102", "gametype", "unranked", "queuetype", "queue");
		Assert.Contains("[Canvas_CardSelect]", Do("wait 3"));
		Do("click CardSelect3");
		// Fern's pick is answered with Spike's slot 3, the opponent's selection.
		Assert.Equal("3", Fern("cardselection", 0, "cardselected", "2"));
		Assert.Contains("Fern", Do("wait 1"));
		Match m = CurrentMatch();

		string end = PlayOut();
		// Winner 3 is a tied round and counts one point for each side.
		int fern = m.Log.Where(e => e.Turn > 0).Sum(e => e.Winner == 2 || e.Winner == 3 ? 1 : 0);
		int spike = m.Log.Where(e => e.Turn > 0).Sum(e => e.Winner == 1 || e.Winner == 3 ? 1 : 0);
		// A match ends when one side reaches 14.
		Assert.True(fern == 14 || spike == 14);
		Assert.Contains(spike == fern ? "DRAW" : spike > fern ? "VICTORY" : "DEFEAT", end);
		Assert.Equal(spike == fern ? 3 : spike > fern ? 1 : 2, m.Result);
		Assert.Equal(25000 + Reward(end), Account(Rex).Coins);
		Assert.Equal(6, Account(Rex).UnrankedPlayedToday);
		Assert.Equal(0, Account(Rex).FightId);
		// Fern reports the same result from her side; Tara is expected to get 60 when Spike won,
		// and 110 on her win or a draw.
		Assert.Equal("ok", Post("unityttdinobattleover.php", "ID", "102", "winner", m.Result.ToString()));
		Assert.True(m.Finished);
		Assert.Equal(8000 + (m.Result == 1 ? 60 : 110), Account(Tara).Coins);
	}

	[Theory]
	[InlineData("unranked", "call Unranked unranked_match_queue", 9, "You need 10 or more cards in your deck to play unranked matches")]
	[InlineData("ranked", "click Buttonx", 29, "You need 30 cards in your deck to play ranked matches")]
	public void ShortDeckCannotQueue(string screen, string queue, int cards, string message)
	{
		// Zeroing the slots from cards on leaves 9 or 29 cards, one short of each queue's minimum.
		for (int s = cards; s < 30; s++) {
			Account(Rex).Deck[s] = 0;
		}
		LogInAndOpen(screen, Rex, "roar123");
		Assert.Contains(message, Do(queue));
		Assert.DoesNotContain(server.Queues.Values, q => q.Contains("101"));
	}

	[Fact]
	public void PlayerLeftAloneIsGivenTheComputerAndPlaysItToTheEnd()
	{
		LogInAndOpen("unranked", Rex, "roar123");
		Do("click Button_Play_Unranked");
		// No partner comes: after 28 seconds Spike still waits, and the computer match begins
		// shortly after.
		Assert.Contains("scene: Unranked", Do("wait 28"));
		Assert.Contains("scene: battleunranked", Do("wait 3"));
		Assert.DoesNotContain(server.Queues.Values, q => q.Contains("101"));

		string end = PlayOut();
		Assert.Contains("CardComparePlayer2: Computer", end);
		Match m = server.Matches.Values.Single();
		Assert.Equal("aimatch", m.Type);
		Assert.True(m.Finished);
		Assert.Equal(25000 + Reward(end), Account(Rex).Coins);
	}

	[Fact]
	public void AFailedComputerMatchRequestLeavesThePlayerQueued()
	{
		LogInAndOpen("unranked", Rex, "roar123");
		Do("click Button_Play_Unranked");
		Do("wait 28");
		// With the server down the computer match request fails, and the queue timer keeps
		// counting into the 40s: 28 plus 12 seconds.
		server.Stop();
		Assert.Contains("TimeQueuedTime: 00:4", Do("wait 12"));
	}

	[Fact]
	public void EachQueueScreenLeadsBackToMain()
	{
		LogInAndOpen("unranked", Rex, "roar123");
		Do("click Button_Play_Unranked");
		Assert.Contains("scene: Main", Do("click Back"));
		Assert.DoesNotContain(server.Queues.Values, q => q.Contains("101"));
		Do("call MainMenu ranked");
		Assert.Contains("scene: Main", Do("click Menu_MainMenu"));
	}

	[Theory]
	[InlineData(0, "Button0", "Buttonx", "Button1_5")]
	[InlineData(3, "Button1_5", "Buttonx", "Button0")]
	[InlineData(7, "Button6_10", "Buttonx", "Button1_5")]
	public void LaddersOpenToTheVipLevel(int vip, string open, string alsoOpen, string closed)
	{
		// Each VIP level is expected to open one ladder button besides Buttonx; clicking a closed
		// one must not queue.
		Account(Rex).PlayerVip = vip;
		string screen = LogInAndOpen("ranked", Rex, "roar123");
		Assert.Contains(open + ": Queue", screen);
		Assert.Contains(alsoOpen + ": Queue", screen);
		Assert.DoesNotContain(closed + ": Queue", screen);
		Do("click " + closed);
		Assert.DoesNotContain(server.Queues.Values, q => q.Contains("101"));
	}

	[Fact]
	public void RankedQueueShowsAFactAndAnyCancelLeavesIt()
	{
		LogInAndOpen("ranked", Rex, "roar123");
		string screen = Do("click Buttonx");
		Assert.Contains("[Canvas_Facts]", screen);
		Assert.Contains("DinoFacts:", screen);
		Assert.Contains("TimeQueuedTitle: Time Queued", screen);
		// Buttonx puts rex alone into the server's rankedX list.
		Assert.Equal(new[] { "101" }, server.Queues["rankedX"]);
		// The cancel button always names ranked6_10; the server finds the player by id.
		Assert.DoesNotContain("[Canvas_Facts]", Do("call Ranked rankedmatchcancel"));
		Assert.Empty(server.Queues["rankedX"]);
	}

	[Fact]
	public void RankedMatchOnOneLadderScoresTheWinner()
	{
		Account(Tara).PlayerVip = 0;
		Post("unityttdinoqueue.php", "ID", "102", "gametype", "ranked0", "queuetype", "queue");
		LogInAndOpen("ranked", Rex, "roar123");
		Do("click Button0");
		Assert.Contains("scene: battleranked", Do("wait 2"));
		Do("click CardSelect1");
		Fern("cardselection", 0, "cardselected", "3");
		Match m = CurrentMatch();
		string end = PlayOut("Height");
		Assert.Equal("ranked0", m.Type);
		Assert.Contains(m.Result == 1 ? "DEFEAT" : m.Result == 2 ? "VICTORY" : "DRAW", end);
		// Fern queued first: she is player 1.
		Assert.Equal(m.Result == 1 ? 0 : m.Result == 2 ? 3 : 1, Account(Rex).Ladder["ranked0"]);
		Assert.Equal(5, Account(Rex).RankedPlayedToday);
	}

	[Theory]
	[InlineData(30, "ranked0: Spike", "ranked0[0]: 30")]
	[InlineData(1, "ranked0[17]: Spike", "ranked0[18]: 1")]
	public void LeaderboardsListTheServersPlayers(int rexScore, string nameRow, string scoreRow)
	{
		for (int i = 0; i < 10; i++) {
			// Ten extra ranked0 players score 20 down to 11, so rex at 30 heads the board and at 1
			// falls below them all.
			server.State.Players.Add(new Player { Id = "90" + i, Email = i + "@x", DisplayName = "Raptor" + i, Ladder = { ["ranked0"] = 20 - i } });
		}
		Account(Rex).Ladder["ranked0"] = rexScore;
		LogInAndOpen("ranked", Rex, "roar123");
		// The board's names stay hidden until LeaderBoards is clicked.
		Assert.DoesNotContain("Raptor", Do("show"));
		string screen = Do("click LeaderBoards");
		Assert.Contains("LeaderBoards: Close Leaderboards", screen);
		Assert.Contains(nameRow, screen);
		Assert.Contains(scoreRow, screen);
		Assert.Contains("Raptor0", screen);
	}

	[Fact]
	public void LoginWithAnOpenMatchResumesAtTheTurnItsLogReached()
	{
		ResumeAt(1, 1, 2, 1);
		string screen = Do("show");
		Assert.Contains("scene: battleunranked", screen);
		// Turn 4 is Fern's (Spike won the selection: he picks the odd rounds); each plays the
		// 7th filled slot of the deck: card 7 and card 17.
		Assert.Contains("Fern's  / Turn", screen);
		Assert.Contains("CardComparePlayer1Card[0]: Quiloraptor", screen);
		Assert.Contains("CardComparePlayer2Card[0]: Briskoraptor", screen);
	}

	[Theory]
	[InlineData(1, 1, "Spike's  / Turn")]
	[InlineData(2, 2, "Fern's  / Turn")]
	public void TheSelectionWinnerPicksTheFirstRound(int starter, int control, string shown)
	{
		Match m = ResumeAt(starter);
		Assert.Contains(shown, Do("show"));
		// Turn 1's control in the log follows the opening winner.
		Assert.Equal(control, m.Log[1].PlayerControl);
	}

	[Theory]
	[InlineData(1, "Spike's  / Turn")]
	[InlineData(2, "Fern's  / Turn")]
	public void AfterADrawnSelectionBothTakeTheStarterTheServerRecordedFirst(int starter, string shown)
	{
		for (int s = 0; s < 3; s++) {
			// The same card at level 1 fills the three opening slots on both sides, so the
			// selection is drawn.
			Account(Rex).Deck[s] = Account(Tara).Deck[s] = 4;
		}
		Account(Rex).CardLevel[4] = Account(Tara).CardLevel[4] = 1;
		Match m = server.CreateMatch("unranked", Account(Rex), Account(Tara));
		m.Selected[2] = "1";
		LogIn(Rex, "roar123");
		// Fern records the starter first; Spike's client is expected to follow that record.
		Fern("selectwinnerrecord", 1, "selectwinner", starter.ToString());
		Do("click CardSelect1");
		Assert.Contains(shown, Do("wait 8"));
	}

	/// <summary>Lets the engine run these seconds in real time while the server stand-in holds its replies back, after Fern's post; then they all arrive.</summary>
	void SlowReplies(float seconds, System.Action fern)
	{
		// A frame rate of 0 makes Engine.Run pass real seconds; holding SyncRoot blocks Handle, so
		// every request sent meanwhile waits and is answered once the lock is released.
		int framerate = UnityEngine.Time.captureFramerate;
		UnityEngine.Time.captureFramerate = 0;
		lock (server.SyncRoot) {
			fern();
			UnityEngine.Engine.Run(seconds);
		}
		UnityEngine.Time.captureFramerate = framerate;
	}

	[Theory]
	[InlineData("unranked")]
	[InlineData("ranked0")]
	public void APollReplyThatComesAfterTheNextPollIsCountedOnce(string type)
	{
		// Equal cards: the opening gives each five points, each round one point each. A second
		// comparison started by a late reply adds its points in the same or a later round.
		for (int s = 0; s < 5; s++) {
			// Five equal slots cover the three opening cards and turns 1 and 2.
			Account(Rex).Deck[s] = Account(Tara).Deck[s] = 4;
		}
		Account(Rex).CardLevel[4] = Account(Tara).CardLevel[4] = 1;
		server.CreateMatch(type, Account(Rex), Account(Tara));
		LogIn(Rex, "roar123");
		Fern("selectwinnerrecord", 1, "selectwinner", "2");
		Do("click CardSelect1");
		Do("wait 3");
		SlowReplies(2.5f, () => Fern("cardselection", 0, "cardselected", "1"));
		// Waits up to 20 seconds for the random-starter banner.
		UnityEngine.Engine.RunUntil(() => Program.Screen().Contains("A random player will start"), 20);
		string screen = Do("wait 0.5");
		Assert.Equal((5, 5), (Pips(screen, 1), Pips(screen, 2)));
		Assert.Contains("Fern's  / Turn", Do("wait 3"));
		SlowReplies(2.5f, () => Fern("statselectedrecord", 1, "statselected", "Speed"));
		screen = Do("wait 8");
		// One point each after round 1, even though the held reply arrived after the next poll.
		Assert.Equal((1, 1), (Pips(screen, 1), Pips(screen, 2)));
		Assert.Contains("Spike's  / Turn", screen);
		Do("click ButtonSpeedp1");
		screen = Do("wait 8");
		Assert.Equal((2, 2), (Pips(screen, 1), Pips(screen, 2)));
	}

	[Theory]
	[InlineData("unranked")]
	[InlineData("ranked0")]
	public void AnOpeningPickThatCannotReachTheServerReturnsToTheLoader(string type)
	{
		server.CreateMatch(type, Account(Rex), Account(Tara));
		LogIn(Rex, "roar123");
		server.Stop();
		// The stopped server makes the opening pick's post fail.
		Assert.Contains("scene: BattleLoader", Do("click CardSelect1"));
	}

	[Theory]
	[InlineData(17, 1)]
	[InlineData(4, 3)]
	[InlineData(12, 2)]
	public void TheHigherStatWinsTheRoundAndEqualStatsAreATie(int spikeCard, int roundWinner)
	{
		// Deck[3] is slot 4, the card of turn 1; Tara plays card 4 against it, and the expected
		// winners are 1 for card 17, 3 for the tie of 4 against 4, and 2 for card 12.
		Account(Rex).Deck[3] = spikeCard;
		Account(Tara).Deck[3] = 4;
		Account(Rex).CardLevel[spikeCard] = Account(Tara).CardLevel[4] = 1;
		Match m = ResumeAt(1);
		Do("click ButtonHeightp1");
		Do("wait 8");
		Assert.Equal("Height", m.Log[1].Stat);
		Assert.Equal(roundWinner, m.Log[1].Winner);
	}

	[Fact]
	public void AtFourteenPointsTheMatchEnds()
	{
		// Spike has 13 points; the equal cards of round 14 tie and give him the 14th.
		Account(Tara).Deck[16] = Account(Rex).Deck[16] = 4;
		Account(Rex).CardLevel[4] = Account(Tara).CardLevel[4] = 1;
		// Starter 2 with 13 rounds all won by Spike leaves turn 14 open on his move; index 16 is
		// slot 17, turn 14's card.
		ResumeAt(2, Enumerable.Repeat(1, 13).ToArray());
		string screen = Do("click ButtonSpeedp1");
		for (int i = 0; i < 15 && !screen.Contains("GameWinner"); i++) {
			screen = Do("wait 1");
		}
		Assert.Contains("VICTORY", screen);
		Assert.Equal(1, CurrentMatchOf(Tara).Result);
	}

	[Fact]
	public void APlayerWhoseDeckRunsOutLosesToTheCardsLeft()
	{
		// Fern keeps only slots 1 to 10.
		for (int s = 10; s < 30; s++) {
			Account(Tara).Deck[s] = 0;
		}
		// Round 8 needs Fern's 11th card: she has 10. Spike leads 4-3 and scores his cards left.
		ResumeAt(1, 1, 2, 1, 2, 1, 2, 1);
		string screen = Do("show");
		Assert.Contains("Spike / Has ", screen);
		for (int i = 0; i < 40 && !screen.Contains("GameWinner"); i++) {
			screen = Do("wait 1");
		}
		Assert.Contains("VICTORY", screen);
	}

	[Theory]
	[InlineData("0", "3", "CardComparePlayer2Card[0]: Ruvomimus")]
	[InlineData("3", "0", "[Canvas_CardSelect]")]
	public void PlayerTwoComesBackToTheSelectionItReached(string fernPick, string spikePick, string shown)
	{
		// Tara is passed first, so Spike is player 2 here; "0" marks a pick not yet made.
		Match m = server.CreateMatch("unranked", Account(Tara), Account(Rex));
		m.Selected[1] = fernPick;
		m.Selected[2] = spikePick;
		string screen = LogIn(Rex, "roar123");
		Assert.Contains("scene: battleunranked", screen);
		Assert.Contains(shown, screen);
		// Resuming at either point must raise no exception in the scripts.
		Assert.Empty(UnityEngine.Engine.Exceptions);
	}

	/// <summary>
	/// Finds the match by side; SideOf gives 0 for a player outside it.
	/// </summary>
	Match CurrentMatchOf(string email) => server.Matches.Values.Single(m => m.SideOf(Account(email).Id) != 0);

	// ---- The server's match rules

	[Fact]
	public void TheServerPairsTwoPlayersOfOneLadderOnly()
	{
		Assert.Equal("queue:queued|count:1", Post("unityttdinoqueue.php", "ID", "101", "gametype", "rankedX", "queuetype", "queue"));
		// A different ladder from rex's rankedX, so each waits alone.
		Assert.Equal("queue:queued|count:1", Post("unityttdinoqueue.php", "ID", "102", "gametype", "ranked1_5", "queuetype", "queue"));
		// Rex's check names only ranked yet reports his rankedX wait.
		Assert.Equal("queue:queued|count:1", Post("unityttdinoqueue.php", "ID", "101", "gametype", "ranked", "queuetype", "checking"));
		// Tara joining rankedX pairs her with rex, who queued first and becomes player 1.
		Assert.Equal("queue:matchmade|count:0", Post("unityttdinoqueue.php", "ID", "102", "gametype", "rankedX", "queuetype", "queue"));
		Assert.Equal("queue:matchmade|count:0", Post("unityttdinoqueue.php", "ID", "101", "gametype", "ranked", "queuetype", "checking"));
		Match m = CurrentMatchOf(Rex);
		Assert.Equal(("rankedX", "101", "102"), (m.Type, m.PlayerId[1], m.PlayerId[2]));
		Assert.Equal(m.Id, Account(Tara).FightId);
	}

	[Fact]
	public void SelectionsAreWrittenOnceAndRelayed()
	{
		server.CreateMatch("unranked", Account(Rex), Account(Tara));
		// Fern's first pick 2 stands and her second is ignored; each reply of 0 is Spike's pick,
		// not yet made.
		Assert.Equal("0", Fern("cardselection", 0, "cardselected", "2"));
		Assert.Equal("0", Fern("cardselection", 0, "cardselected", "1"));
		// Spike's check and his auto-select both return Fern's stored 2.
		Assert.Equal("2", Post("unityttdinobattleupdate.php", "ID", "101", "updatetype", "opponentselectchecker", "turn", "0"));
		Assert.Equal("2", Post("unityttdinobattleupdate.php", "ID", "101", "updatetype", "AutoSelectOpponentCard", "turn", "0", "cardselected", "3"));
		// The first recorded selection winner, 2, holds against Fern's later 1.
		Assert.Equal("2", Post("unityttdinobattleupdate.php", "ID", "101", "updatetype", "selectwinnerrecord", "turn", "1", "selectwinner", "2"));
		Assert.Equal("2", Fern("selectwinnerrecord", 1, "selectwinner", "1"));
	}

	[Fact]
	public void TheFirstStatWrittenForATurnCounts()
	{
		Match m = server.CreateMatch("unranked", Account(Rex), Account(Tara));
		// Opening winner 1 gives turn 1 to Spike.
		m.Entry(0).Winner = 1;
		Assert.Equal("blank", Fern("opponentplayedchecker", 1));
		// Spike's Length is the first stat for turn 1, so Fern's later Speed is answered with
		// Length.
		Assert.Equal("Length", Post("unityttdinobattleupdate.php", "ID", "101", "updatetype", "statselectedrecord", "turn", "1", "statselected", "Length"));
		Assert.Equal("Length", Fern("statselectedrecord", 1, "statselected", "Speed"));
		Assert.Equal("Length", Fern("opponentplayedchecker", 1));
		// Fern's round result arrives first, so its winner 2 and next control 2 stand over Spike's
		// later report.
		Fern("round results", 1, "p1cn", "4", "p1cs", "1.2", "p2cn", "14", "p2cs", "1.6", "nextturncontrol", "2", "roundwinner", "2");
		Post("unityttdinobattleupdate.php", "ID", "101", "updatetype", "round results", "turn", "1", "roundwinner", "1", "nextturncontrol", "2");
		Assert.Equal((2, 2), (m.Log[1].Winner, m.Log[2].PlayerControl));
		// Turn 2's entry is created blank, with control 2 and no winner.
		Assert.EndsWith("|turn:2|playercontrol:2|statselected:blank|p1cn:0|p1cs:0|p2cn:0|p2cs:0|winner:0;",
			Post("unityttdinofetchbattlelog.php", "MatchID", m.Id.ToString()));
	}
}
