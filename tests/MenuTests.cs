/*
 * Exercises the main menu and the car showroom through Play commands (send, swipe, wait, key,
 * focus) and Controller's saved values: mode buttons and scene loading, sliding between cars,
 * unlock goals, buying, stats panels, video rewards, sharing and timed rewards. The last test
 * instead runs the built game twice as a separate mono process over one prefs file, feeding
 * commands on standard input, to check that progress survives a restart.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Gives whole seconds since the Unix epoch, the unit in which the timed-reward clock is set
	/// and read.
	/// </summary>
	static long Now()
	{
		return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
	}

	[Fact]
	public void ModeButtonsSetTheModeShowLoadingAndLoadTheGame()
	{
		string[] buttons = { "BarrelsPressed", "HelicoptersPressed", "PlanesPressed", "ScorePressed", "FreePlayPressed" };
		// The two arrays pair by index; the FreePlay button maps to the acrobatics game type.
		Constants.GameType[] modes = { Constants.GameType.kGameBarrels, Constants.GameType.kGameHelicopters, Constants.GameType.kGamePlanes, Constants.GameType.kGameScore, Constants.GameType.kGameAcrobatics };
		for (int i = 0; i < buttons.Length; i++)
		{
			Assert.Contains("sound: click", Play.Launch("send MainMenu " + buttons[i]));
			Assert.Equal(modes[i], Controller.gameType);
			Assert.Equal("Loading...", Play.Text("LoadingText"));
			Assert.False(GameObject.Find("ModeButtons"));
			// The game scene loads after 0.18 s but by 0.22 s; until then the menu shows the
			// loading text with the mode buttons hidden.
			Play.Run("wait 0.18");
			Assert.Equal("MainMenuScene", Application.loadedLevelName);
			Play.Run("wait 0.04");
			Assert.Equal("GamePlayScene", Application.loadedLevelName);
		}
		// Escape in the menu asks the host to quit.
		Play.Launch("key Escape");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void ShowroomSlidesWithButtonsAndSwipesAndTellsHowToUnlock()
	{
		Play.Launch("send CarSelection RightButtonPressed", "wait 0.3");
		// At 0.3 s into the slide, car 1 sits at x = -12 on its way out; by 0.6 s it is gone and
		// car 2 is centred.
		Assert.Equal("(-12.0, 0.0, 0.0)", GameObject.Find("Car1").transform.position.ToString());
		// Car 2 is locked behind a 5 km distance goal, so no Drive button is shown.
		Assert.Equal("Total Distance: 0.0/5 km", Play.Text("InfoText"));
		Assert.Null(Play.Text("DriveButton"));
		Play.Run("wait 0.3");
		Assert.False(GameObject.Find("Car1"));
		Assert.Equal(0f, GameObject.Find("Car2").transform.position.x);
		// A swipe of 150 is too short to change car, so carNumber stays 2; each swipe of 250 moves
		// one car.
		Play.Run("swipe -150", "wait 0.6");
		Assert.Equal(2, Controller.carNumber);
		Play.Run("swipe -250", "wait 0.6", "swipe -250", "wait 0.6");
		Assert.Equal("Total Drift: 0/200 m", Play.Text("InfoText"));
		Play.Run("swipe 250", "wait 0.6");
		Assert.Equal("Total Jump: 0/300 m", Play.Text("InfoText"));
		// Three presses from car 3 end on car 5, which shows a $15000 price instead of a goal.
		Play.Run("send CarSelection RightButtonPressed", "wait 0.6", "send CarSelection RightButtonPressed", "wait 0.6", "send CarSelection RightButtonPressed", "wait 0.6");
		Assert.Equal("Unlock by $15000", Play.Text("InfoText"));
		Assert.Equal("Buy", Play.Text("BuyButton"));
		Assert.Equal(5, Controller.carNumber);
	}

	[Fact]
	public void TotalsAboveTheGoalUnlockAndDistanceShowsInKm()
	{
		Play.Launch();
		// The totals are added to. Exactly 5000 m meets the 5 km goal but leaves car 2 locked, and
		// one more metre unlocks it, so the total must exceed the goal; car 3's jump goal of 300
		// is passed by 301.
		Controller.UpdateTotalDistance(5000);
		Controller.UpdateTotalJump(301);
		Play.Run("send CarSelection RightButtonPressed", "wait 0.6");
		Assert.Equal("Total Distance: 5.0/5 km", Play.Text("InfoText"));
		Controller.UpdateTotalDistance(1);
		// Going left and back right rebuilds car 2's view with the new total.
		Play.Run("send CarSelection LeftButtonPressed", "wait 0.6", "send CarSelection RightButtonPressed", "wait 0.6");
		Assert.Null(Play.Text("InfoText"));
		Assert.Equal("Drive", Play.Text("DriveButton"));
		Play.Run("send CarSelection RightButtonPressed", "wait 0.6");
		Assert.Equal("Drive", Play.Text("DriveButton"));
	}

	[Fact]
	public void BuyingWithTheExactPriceUnlocksAndTooLittleShowsThePopup()
	{
		// Four swipes from car 1 reach car 5, and the starting 12000 is short of its 15000 price.
		Play.Launch("swipe -300", "wait 0.6", "swipe -300", "wait 0.6", "swipe -300", "wait 0.6", "swipe -300", "wait 0.6");
		string bought = Play.Run("send CarSelection BuyPressed");
		Assert.Equal("Not Enough Cash to purchase this Vehicle", Play.Text("LowBalancePopupMessage"));
		// While the popup is open, showroom input does nothing: no sound, no purchase and no
		// change of car.
		Assert.DoesNotContain("sound", bought + Play.Run("send CarSelection LeftButtonPressed", "send CarSelection BuyPressed", "swipe 300"));
		Assert.Equal(5, Controller.carNumber);
		Play.Run("send LowBalancePopup Button1Pressed");
		Assert.Null(Play.Text("LowBalancePopupMessage"));

		// Adding 3000 makes exactly 15000, which is enough to buy and leaves 0.
		Controller.UpdateMoney(3000);
		Assert.Contains("sound: buy", Play.Run("send CarSelection BuyPressed"));
		Assert.Equal("$ 0", Play.Text("CashText"));
		Assert.Equal("Drive", Play.Text("DriveButton"));
		Assert.Null(Play.Text("BuyButton"));
		Assert.True(Controller.IsCarUnlocked());
	}

	[Fact]
	public void DriveStoresTheCarAndLoadsTheGame()
	{
		Play.Launch();
		Controller.UpdateTotalDistance(6000);
		// 6000 m passes car 2's 5 km goal, so Drive is offered.
		Play.Run("send CarSelection RightButtonPressed", "wait 0.6", "send CarSelection DrivePressed");
		Assert.Equal(2, Controller.carNumber);
		Assert.True(GameObject.Find("Background"));
		Assert.False(GameObject.Find("Showroom"));
		// This path loads the game later than a mode button does: not yet at 0.48 s, but by 0.52
		// s.
		Play.Run("wait 0.48");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Play.Run("wait 0.04");
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
	}

	[Fact]
	public void StatsPanelsShowRecordsAndTotals()
	{
		Play.Launch();
		Controller.UpdateRecordSpeed(201);
		Controller.UpdateRecordJump(77);
		// Records are kept per car: the drift of 55 is stored for car 3, so car 1's panel shows 0
		// while the total panel's best drift shows 55.
		Controller.carNumber = 3;
		Controller.UpdateRecordDrift(55);
		Controller.carNumber = 1;
		Controller.UpdateTotalDistance(2345);
		Controller.UpdateTotalJump(1000);
		Controller.UpdateTotalDrift(999);
		Play.Run("send CarSelection CarStatsPressed");
		Assert.Equal("Top Speed: 201 km/h", Play.Text("TopSpeedText"));
		Assert.Equal("Best Drift: 0 m", Play.Text("CarBestDriftText"));
		Assert.False(GameObject.Find("Showroom"));
		Play.Run("send CarSelection HideCarStats", "send CarSelection TotalStatsPressed");
		Assert.Null(Play.Text("TopSpeedText"));
		// 2345 m shows in km with one decimal, as 2.3 km.
		Assert.Equal("Distance Travelled: 2.3 km", Play.Text("TotalDistanceText"));
		Assert.Equal("Total Jump: 1000 m", Play.Text("TotalJumpText"));
		Assert.Equal("Best Drift: 55 m", Play.Text("BestDriftText"));
		Assert.Equal("Cash Available: $12000", Play.Text("CashAvailableText"));
		Play.Run("send CarSelection HideTotalStats");
		Assert.True(GameObject.Find("Showroom"));
		Assert.Null(Play.Text("TotalJumpText"));
	}

	[Fact]
	public void WatchingAVideoPaysAndNoVideoSaysSo()
	{
		Play.Launch("send CarSelection MoreMoneyPressed", "send PurchasesPanel WatchVideoPressed");
		Assert.Equal("Video Completed, You Earned $400.", Play.Text("VideoPopupMessage"));
		Assert.Equal(12400, Controller.GetAvailableMoney());
		Play.Run("send VideoPopup Button1Pressed");
		Assert.Null(Play.Text("VideoPopupMessage"));
		Assert.Equal("Watch Video", Play.Text("WatchVideoButton"));

		// With noFill set, the first watch still pays (12400 to 12800), and only the second
		// reports that no video is available.
		HeyzapAds.noFill = true;
		Play.Run("send PurchasesPanel WatchVideoPressed", "send VideoPopup Button1Pressed", "send PurchasesPanel WatchVideoPressed");
		Assert.Equal("Video Not Available, Try Again Later", Play.Text("VideoPopupMessage"));
		Assert.Equal(12800, Controller.GetAvailableMoney());
		Play.Run("send VideoPopup Button1Pressed", "send CarSelection HideMoreMoney");
		Assert.Equal("$ 12800", Play.Text("CashText"));
	}

	[Fact]
	public void ShareSendsTheStoreLink()
	{
		Assert.Contains("share: The secret Racing game that everyone will be talking about: market://details?id=com.example.app", Play.Launch("send CarSelection SharePressed"));
		// isAmazon switches the shared link to the Amazon store scheme; it is reset straight after
		// so that later tests get the default link.
		Controller.isAmazon = true;
		string shared = Play.Run("send CarSelection SharePressed");
		Controller.isAmazon = false;
		Assert.Contains("amzn://apps/android?p=com.example.app.amazon", shared);
	}

	[Fact]
	public void TimedRewardsPayTheLargestTierReachedAndRestartTheClock()
	{
		string launch = Play.Launch();
		Assert.Equal(12000, Controller.GetAvailableMoney());
		// 172800 s is 48 hours, so launch schedules notification 5 for the top tier.
		Assert.Contains("notification 5 in 172800 s, Jumpy: $4000 Bonus Cash", launch);
		Assert.True(Controller.IsNotificationScheduled(5));

		int[] times = { Controller.hours2Time, Controller.hours6Time, Controller.hours12Time, Controller.hours24Time, Controller.hours48Time };
		string[] tiers = { "2 hour reward", "6 hour reward", "12 hour reward", "24 hour reward", "48 hour reward" };
		for (int i = 0; i < times.Length; i++)
		{
			// The last reward time is backdated a minute past each tier. Focus then pays 4000,
			// cancels notification 1 and restarts the clock, so each round starts from a fresh
			// time.
			Controller.SetTime(Now() - times[i] - 60);
			string focused = Play.Run("focus");
			Assert.Contains(tiers[i], focused);
			Assert.Contains("notification 1 cancelled", focused);
			Assert.Equal(12000 + 4000 * (i + 1), Controller.GetAvailableMoney());
			Assert.Equal("$ " + Controller.GetAvailableMoney(), Play.Text("CashText"));
			Assert.True(Now() - Controller.GetLastTime() < 5);
		}

		// A minute short of 2 hours pays nothing and leaves the stored time alone, so money stays
		// at 12000 + 5 × 4000 = 32000.
		long early = Now() - Controller.hours2Time + 60;
		Controller.SetTime(early);
		Assert.DoesNotContain("reward", Play.Run("focus"));
		Assert.Equal(early, Controller.GetLastTime());
		Assert.Equal(32000, Controller.GetAvailableMoney());
	}

	[Fact]
	public void ProgressIsKeptAcrossLaunches()
	{
		// A fresh prefs path gives the two launches a file that no other run uses.
		string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());
		// Both runs get the same commands: the second starts from the first run's saved 12400 and
		// earns another 400. The show command prints the label lines that Launch captures.
		string commands = "send CarSelection MoreMoneyPressed\nsend PurchasesPanel WatchVideoPressed\nsend VideoPopup Button1Pressed\nsend CarSelection HideMoreMoney\nshow\n";
		Assert.Contains("CashText: $ 12400", Launch(prefs, commands));
		Assert.Contains("CashText: $ 12800", Launch(prefs, commands));
	}

	static string Launch(string prefs, string commands)
	{
		// Runs the built game under mono from the test output folder; redirecting both standard
		// streams requires UseShellExecute to be false.
		ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.exe")) { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		start.EnvironmentVariables["PLAYERPREFS_FILE"] = prefs;
		using (Process example = Process.Start(start))
		{
			example.StandardInput.Write(commands);
			// Closing input ends the command stream, and ReadToEnd then reads until the process
			// closes its output.
			example.StandardInput.Close();
			return example.StandardOutput.ReadToEnd();
		}
	}
}
