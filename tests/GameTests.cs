/*
 * Plays whole game runs through Play's text commands (send, drive, jump, land, drift, wait, key)
 * and checks HUD labels, cash sums, saved records and the sound and ad lines in the returned
 * output. Each test starts with Play.Mode or Play.Launch, then feeds further commands through
 * Play.Run, while reading or presetting Controller's values directly between runs.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void RunStartSetsUpTheHudForTheMode()
	{
		// The record is set after the menu button is pressed but before the 0.3 s wait loads the
		// game, which is why RecordLabel already reads Max Hit: 7.
		Play.Launch("send MainMenu BarrelsPressed");
		Controller.UpdateBarrelsHit(7);
		string barrels = Play.Run("wait 0.3");
		Assert.Contains("vehicle repaired", barrels);
		Assert.Contains("sound: backgroundClip1", barrels);
		Assert.Equal("Barrels Hit: 0", Play.Text("CounterLabel"));
		Assert.Equal("Max Hit: 7", Play.Text("RecordLabel"));
		Assert.Equal("$ 0", Play.Text("CashLabel"));
		Assert.False(GameObject.Find("HalfHelis") || GameObject.Find("HalfPlanes"));
		// Restarting plays the second background clip, not the first one heard when the run
		// started.
		Assert.Contains("sound: backgroundClip2", Play.Run("send HUD RestartPressed", "wait 0.1"));

		Play.Mode("Helicopters");
		Assert.Equal("Helicopters Hit: 0", Play.Text("CounterLabel"));
		Assert.Equal("Time: 2:29", Play.Text("TimeLabel"));
		Assert.False(GameObject.Find("Planes"));
		Assert.True(GameObject.Find("HalfHelis"));
		Play.Mode("Planes");
		Assert.Equal("Planes Hit: 0", Play.Text("CounterLabel"));
		Assert.False(GameObject.Find("Helis"));
		Play.Mode("Score");
		Assert.Equal("Cash Earned: $0", Play.Text("CounterLabel"));
		Assert.Equal("Max Cash: $0", Play.Text("RecordLabel"));
		Play.Mode("FreePlay");
		// The null-coalescing chain gives null only when all three labels are absent.
		Assert.Null(Play.Text("CounterLabel") ?? Play.Text("RecordLabel") ?? Play.Text("TimeLabel"));
		Assert.False(GameObject.Find("NormalObjects"));
	}

	[Fact]
	public void DrivingShowsSpeedAndDistanceAndPaysSpeedBonusesRearmedBelow150()
	{
		// Split gives one piece more than the number of matches, so this asserts that the bonus
		// sound plays exactly once in the second of driving.
		string bonus = Play.Mode("Barrels", "drive 180", "wait 1");
		Assert.Equal("180 km/h", Play.Text("SpeedLabel"));
		Assert.Equal("0.1 km", Play.Text("DistanceLabel"));
		Assert.Equal("$ 100", Play.Text("CashLabel"));
		Assert.Equal("+$ 100 Speed Bonus", Play.Text("BonusCashLabel").Replace("\n", " "));
		Assert.Equal(1, bonus.Split(new[] { "speedBonusClip" }, System.StringSplitOptions.None).Length - 1);
		Play.Run("wait 0.1");
		Assert.Null(Play.Text("BonusCashLabel"));
		// The 180 km/h drive earned the $100 tier, and the first 250 adds the $200 double tier,
		// giving 300. Because 160 is not below 150, neither tier is rearmed, and the second 250
		// pays nothing.
		Play.Run("drive 250", "wait 0.1", "drive 160", "wait 0.1", "drive 250", "wait 0.1");
		Assert.Equal("$ 300", Play.Text("CashLabel"));
		// Dropping to 149 rearms both tiers, so the next 250 pays 100 + 200 and cash goes from 300
		// to 600.
		Play.Run("drive 149", "wait 0.1", "drive 250", "wait 0.1");
		Assert.Equal("$ 600", Play.Text("CashLabel"));
		Assert.Equal("+$ 200 Double Speed Bonus", Play.Text("BonusCashLabel").Replace("\n", " "));
	}

	[Fact]
	public void TimerCountsDownAndEndsTheRun()
	{
		Play.Mode("Barrels", "wait 0.7");
		Assert.Equal("Time: 1:59", Play.Text("TimeLabel"));
		bool paused = false;
		// The event is expected to fire when the run ends; no pause button is pressed in this
		// test.
		GameController.SharedController().GamePaused += () => paused = true;
		// After 109.7 s in all, the clock reads 0:10 with no game-over panel; the following 10.4 s
		// runs it out.
		Play.Run("wait 109");
		Assert.Equal("Time: 0:10", Play.Text("TimeLabel"));
		Assert.Null(Play.Text("GameOverPanelTitle"));
		string end = Play.Run("wait 10.4");
		Assert.Equal("Game Over", Play.Text("GameOverPanelTitle"));
		Assert.Contains("ad: HZInterstitialAd shown", end);
		Assert.True(paused);
		// Game over also disables the car's input component.
		Assert.False(GameObject.Find("Car").GetComponent<MobileInputGet>().enabled);
	}

	[Fact]
	public void StuntsShowRecordsAndPayBonusesAndPayouts()
	{
		// The opening 200 m jump is never landed: it leaves no message, sets no record and, as the
		// total of 330 checked at the end shows, adds nothing to the total jump.
		Play.Mode("Barrels", "jump 200", "wait 1");
		Assert.Null(Play.Text("MsgLabel"));
		string jump = Play.Run("jump 160 front 2");
		Assert.Equal("Jump: 160 m\nFront Flip x2", Play.Text("MsgLabel"));
		Assert.Equal("Record Jump", Play.Text("AchLabel"));
		Assert.Contains("sound: recordJumpClip", jump);
		Assert.Equal(160, Controller.GetRecordJump());
		// The $150 is paid as soon as the 160 m jump is reported, before landing.
		Assert.Equal("$ 150", Play.Text("CashLabel"));
		Play.Run("land");
		// The landing adds 164, which is 100 (the two-flip pay in the flip-tier test) plus 64.
		Assert.Equal("$ 314", Play.Text("CashLabel"));
		Assert.Equal("+$ 164", Play.Text("BonusCashLabel"));

		// Beating the run's own 160 m record updates the stored record to 170 but plays no record
		// sound and leaves no achievement label.
		Assert.DoesNotContain("recordJumpClip", Play.Run("wait 2", "jump 170 back 5", "land"));
		Assert.Null(Play.Text("AchLabel"));
		Assert.Equal(170, Controller.GetRecordJump());
		Assert.Equal("$ 1532", Play.Text("CashLabel"));
		Play.Run("drift 47", "land");
		Assert.Equal("Record Drift", Play.Text("AchLabel"));
		Assert.Equal("$ 1572", Play.Text("CashLabel"));
		Play.Run("send HUD QuitPressed", "wait 0.1");
		// The totals are read after QuitPressed has saved the run: 330 is 160 + 170.
		Assert.Equal(330, Controller.GetTotalJump());
		Assert.Equal(47, Controller.GetTotalDrift());
	}

	[Fact]
	public void JumpBonusesAndFlipTiersFollowTheirThresholds()
	{
		int[] flips = { 0, 1, 2, 3, 4, 6 };
		int[] pays = { 0, 50, 100, 200, 400, 1000 };
		Play.Mode("FreePlay", "wait 1", "jump 99", "land");
		int cash = 36;
		Assert.Equal("$ " + cash, Play.Text("CashLabel"));
		Play.Run("jump 100", "land");
		Assert.Equal("$ " + (cash += 40 + 50), Play.Text("CashLabel"));
		// Only the 150 m jump is landed; the expected 60 + 150 shows it reached the 150 bonus that
		// the 149 m jump missed by a metre.
		Play.Run("jump 149", "jump 150", "land");
		Assert.Equal("$ " + (cash += 60 + 150), Play.Text("CashLabel"));
		// The flips and pays arrays pair by index, so six flips are expected to pay 1000 on top of
		// the 4 for a 10 m jump.
		for (int i = 0; i < flips.Length; i++)
		{
			Play.Run("jump 10 front " + flips[i], "land");
			Assert.Equal("$ " + (cash += 4 + pays[i]), Play.Text("CashLabel"));
		}
		// The second land has no new stunt, so the 59 m drift adds 50 once across both landings.
		Play.Run("drift 59", "land", "land");
		Assert.Equal("$ " + (cash + 50), Play.Text("CashLabel"));
	}

	[Fact]
	public void ScoreModeCountsCashAsScore()
	{
		// The expected 198 is the 100 speed bonus for 190 km/h, the 50 bonus for a jump of at
		// least 100 m (as in the bonus test), and 48 for the landing.
		string won = Play.Mode("Score", "drive 190", "wait 1", "jump 120", "land");
		Assert.Equal("Cash Earned: $198", Play.Text("CounterLabel"));
		Assert.Equal("Max Cash: $198", Play.Text("RecordLabel"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(won, "victoryClip"));
		Play.Run("send HUD QuitPressed", "wait 0.1");
		Assert.Equal(198, Controller.GetScoreRecord());
	}

	[Fact]
	public void HudButtonsPauseResumeRepairResetAndLeave()
	{
		Play.Mode("Barrels");
		// The car is tipped on its side so that the reset's effect shows in the z angle.
		GameObject.Find("Car").transform.localEulerAngles = new Vector3(0f, 0f, 90f);
		// While the game is paused, the second pause, the repair and the reset are all ignored:
		// time scale stays 0, nothing is repaired and the car keeps its 90 degrees.
		string paused = Play.Run("send HUD PausePressed", "send HUD PausePressed", "send HUD RepairPressed", "send HUD ResetPressed", "send HUD ChangeCameraAngle", "wait 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Paused", Play.Text("PausePanelTitle"));
		Assert.DoesNotContain("repair", paused);
		Assert.Equal(90f, GameObject.Find("Car").transform.localEulerAngles.z);
		Play.Run("send HUD ResumePressed", "send HUD ResumePressed");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Play.Text("PausePanelTitle"));
		// Two repairs in a row play two different clips, More Games shows an interstitial ad, and
		// reset levels the car back to 0 degrees.
		string repaired = Play.Run("send HUD RepairPressed", "send HUD RepairPressed", "send HUD ResetPressed", "send HUD MoreGamesPressed");
		Assert.Contains("repairClip1", repaired);
		Assert.Contains("repairClip2", repaired);
		Assert.Contains("ad: HZInterstitialAd shown", repaired);
		Assert.Equal(0f, GameObject.Find("Car").transform.localEulerAngles.z);

		// Restarting from the pause menu must put time scale back to 1 as well as reload the game
		// scene.
		Play.Run("send HUD PausePressed", "send HUD RestartPressed", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Play.Run("key Escape", "wait 0.1");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Play.Run("send MainMenu ScorePressed", "wait 0.3", "send HUD QuitPressed", "wait 0.1");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void RunStatsAreSavedOnRestartAndQuitAndShownInTheMenu()
	{
		// A restart falls in the middle of this run, so the first part's stats must be saved by
		// the restart and the second part's by the quit.
		Play.Mode("Barrels", "drive 200", "wait 1.5", "drive 0", "jump 130", "land", "send HUD RestartPressed", "wait 0.7", "drift 80", "land", "send HUD QuitPressed", "wait 0.1");
		Play.Run("send CarSelection CarStatsPressed");
		Assert.Equal("Top Speed: 200 km/h", Play.Text("TopSpeedText"));
		Assert.Equal("Best Jump: 130 m", Play.Text("CarBestJumpText"));
		Play.Run("send CarSelection HideCarStats", "send CarSelection TotalStatsPressed");
		// Under 1000 m the distance shows in metres; compare 2345 m shown as 2.3 km in the menu
		// tests.
		Assert.Equal("Distance Travelled: 93 m", Play.Text("TotalDistanceText"));
		Assert.Equal("Total Jump: 130 m", Play.Text("TotalJumpText"));
		Assert.Equal("Total Drift: 80 m", Play.Text("TotalDriftText"));
		Assert.Equal("Cash Earned: $12282", Play.Text("CashEarnedText"));
	}
}
