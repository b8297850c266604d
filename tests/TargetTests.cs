/*
 * Plays whole sessions through Play's command runner and then checks the scene through label text,
 * object lookups and the printed output, such as "sound: ..." lines. GameObject.Find only sees
 * active objects, so it tests whether something is showing, while the local Find also returns
 * hidden objects from Host.Objects. Count counts regex matches in the captured output.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TargetTests
{
	/// <summary>
	/// Returns the first object with the name whether or not it is active, or null when none
	/// exists.
	/// </summary>
	static GameObject Find(string name)
	{
		foreach (GameObject g in Host.Objects)
			if (g.name == name)
				return g;
		return null;
	}

	static int Count(string text, string pattern)
	{
		return Regex.Matches(text, pattern).Count;
	}

	[Fact]
	public void BarrelsExplodeCountOnceAndHideOffScreenOnceSettled()
	{
		// A second hit on the same barrel does not count again, but all three hits make a thud, so
		// the output has 3.
		string hits = Play.Mode("Barrels", "hit GasBarrel1", "hit GasBarrel1", "hit Crate1");
		Assert.Equal("Barrels Hit: 1", Play.Text("CounterLabel"));
		Assert.Equal("Max Hit: 1", Play.Text("RecordLabel"));
		Assert.Equal(3, Count(hits, "sound: thud"));
		Assert.True(GameObject.Find("Explosion"));
		Assert.Contains("sound: explosion", Play.Run("hit GasBarrel2", "wait 2.1"));
		Assert.Equal("Barrels Hit: 2", Play.Text("CounterLabel"));
		Assert.Equal(1, Count(hits + Play.Run(), "victoryClip"));
		Assert.False(GameObject.Find("Explosion"));

		Rigidbody body = Find("GasBarrel1").GetComponent<Rigidbody>();
		// Entering KinematicZone makes the barrel dynamic, and leaving the zone and then waiting 1
		// s makes it kinematic again.
		Play.Run("zone KinematicZone GasBarrel1 enter");
		Assert.False(body.isKinematic);
		Play.Run("zone KinematicZone GasBarrel1 exit", "seen Crate1 no", "wait 1");
		Assert.True(body.isKinematic);
		Assert.True(GameObject.Find("Crate1"));
		// The settled barrel hides 0.5 s after it goes off screen, while Crate1 was still there
		// after getting the same signal.
		Play.Run("seen GasBarrel1 no", "wait 0.5");
		Assert.False(GameObject.Find("GasBarrel1"));
	}

	[Fact]
	public void HelicoptersAndPlanesFlyPayWhenHitAndCountInTheirOwnMode()
	{
		// In Barrels mode, hits on aircraft leave the barrel counter at 0 but still pay, giving $
		// 1000 for the two.
		Play.Mode("Barrels", "hit Huey", "hit Plane1");
		Assert.Equal("Barrels Hit: 0", Play.Text("CounterLabel"));
		Assert.Equal("$ 1000", Play.Text("CashLabel"));

		Play.Mode("Helicopters");
		float x = Find("Huey").transform.position.x;
		// After 0.1 s Huey must be 4 units further along x. The second hit adds nothing, so the
		// counter, the $ 500 and the clip each register once.
		string hit = Play.Run("wait 0.1", "hit Huey", "hit Huey");
		Assert.Equal(x + 4f, Find("Huey").transform.position.x, 1);
		Assert.Equal("Helicopters Hit: 1", Play.Text("CounterLabel"));
		Assert.Equal("$ 500", Play.Text("CashLabel"));
		Assert.Contains("Wow!  You nailed it!", Play.Text("BonusCashLabel"));
		Assert.Equal(1, Count(hit, "helicopterHitClip"));
		// A hit helicopter falls below y 40 within 0.5 s and is gone after 1 s.
		Play.Run("wait 0.5");
		Assert.True(Find("Huey").transform.position.y < 40f);
		Play.Run("wait 0.5");
		Assert.False(GameObject.Find("Huey"));

		Play.Mode("Planes", "hit Plane2");
		Assert.Equal("Planes Hit: 1", Play.Text("CounterLabel"));
	}

	[Fact]
	public void AWaveCompletesWhenEachHasArrivedOrBeenRemovedAndFliesAgain()
	{
		Play.Mode("Barrels");
		FlyController wave = Find("HeliWave").GetComponent<FlyController>();
		int completed = 0;
		wave.FlightComplete += count => completed = count;
		// A wave of 2: removing one helicopter does not complete it, and completion waits for the
		// other to arrive, then reports 2 and hides the wave.
		wave.Activate(2);
		Play.Run("wait 0.5", "hit WaveHelicopter1", "wait 1.1");
		Assert.False(GameObject.Find("WaveHelicopter1"));
		Assert.Equal(0, completed);
		Play.Run("wait 4");
		Assert.Equal(2, completed);
		Assert.False(GameObject.Find("HeliWave"));

		// The same wave can fly again: with 3 it starts both helicopters at x -60 and completes
		// about 5.1 s later, reporting 3.
		wave.Activate(3);
		Play.Run("wait 1");
		Assert.Equal(-60f, Find("WaveHelicopter1").transform.position.x, 1);
		Assert.Equal(-60f, Find("WaveHelicopter2").transform.position.x, 1);
		Play.Run("wait 4.1");
		Assert.Equal(3, completed);
	}

	[Fact]
	public void LootAndRocketsPayOnceAndStayHiddenInLaterRuns()
	{
		// Loot plays one coin sound however often it is hit, and the rocket stays kinematic until
		// its launch 1 s later.
		string loot = Play.Mode("Barrels", "hit Loot1", "hit Loot1", "hit Rocket1", "hit Rocket1");
		Assert.Equal(1, Count(loot, "sound: coin"));
		Assert.Equal("$ 700", Play.Text("CashLabel"));
		Assert.True(Find("Rocket1").GetComponent<Rigidbody>().isKinematic);
		Assert.Contains("sound: rocketLaunch", Play.Run("wait 1"));
		Assert.True(GameObject.Find("RocketFlame"));
		Play.Run("wait 3.5");
		Assert.False(GameObject.Find("Rocket1"));
		Assert.Null(Find("Loot1"));
		// After a restart the used rocket and loot stay hidden, while Loot2, which was never
		// taken, shows.
		Play.Run("send HUD RestartPressed", "wait 0.1");
		Assert.False(GameObject.Find("Rocket1") || GameObject.Find("Loot1"));
		Assert.True(GameObject.Find("Loot2"));
	}

	[Fact]
	public void TrafficDropsOffItsPathWhenHitAndReturnsUprightOffScreen()
	{
		Play.Mode("Barrels", "wait 1");
		GameObject car = Find("TrafficCar1");
		Vector3 hit = car.transform.position;
		// Once it is hit and out of the zone, the car stays at its hit position for 1 s even
		// though it is tilted to 90 degrees. When TrafficBody goes unseen, it becomes kinematic,
		// sits upright at x 0 and moves back onto its path.
		Play.Run("hit TrafficCar1", "zone KinematicZone TrafficCar1 exit");
		Assert.False(car.GetComponent<Rigidbody>().isKinematic);
		car.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
		Play.Run("wait 1");
		Assert.Equal(hit.ToString(), car.transform.position.ToString());
		Play.Run("seen TrafficBody no", "wait 1");
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(0f, car.transform.localEulerAngles.x);
		Assert.NotEqual(hit.ToString(), car.transform.position.ToString());
	}

	[Fact]
	public void LightsSwitchLampsAndCarAndAHitLampStaysDark()
	{
		// LampPost2 is hit before the lights come on, so it keeps its light off and shows roadsK.
		// LightsOff then turns off LampPost1's light and the car Lights and sets roads back.
		Play.Mode("Barrels", "hit LampPost2", "send GameController LightsOn");
		Assert.True(GameObject.Find("LampPost1Light") && GameObject.Find("Lights"));
		Assert.False(GameObject.Find("LampPost2Light"));
		Assert.Same(Resources.Load("Materials/roadsK"), Find("LampPost2").GetComponent<MeshRenderer>().material);
		Play.Run("send GameController LightsOff");
		Assert.False(GameObject.Find("LampPost1Light") || GameObject.Find("Lights"));
		Assert.Same(Resources.Load("Materials/roads"), Find("LampPost1").GetComponent<MeshRenderer>().material);
	}

	[Fact]
	public void EnvTriggersSwitchTheCityOncePerChange()
	{
		Play.Mode("Barrels");
		int events = 0;
		Find("EnvOff").GetComponent<EnvTrigger>().EnvInvisible += () => events++;
		Find("EnvOn").GetComponent<EnvTrigger>().EnvVisible += () => events += 10;
		// Visible events add 10 and invisible events add 1, so 11 means exactly one of each: the
		// first EnvOn with the city already showing and the repeated EnvOff fire nothing.
		Play.Run("send EnvOn ProcessEnv", "send EnvOff ProcessEnv", "send EnvOff ProcessEnv");
		Assert.False(GameObject.Find("City") || GameObject.Find("TrafficCar1"));
		Play.Run("send EnvOn ProcessEnv");
		Assert.True(GameObject.Find("TrafficCar1"));
		Assert.Equal(11, events);
	}

	[Fact]
	public void FreePlayRunsThePracticeRoundToItsEnd()
	{
		// Phases are checked at set times: Helicopters at 12 s, Chase with ChaseCar at 24 s, and
		// Planes with HeavyRain at 30.1 s.
		string round = Play.Mode("FreePlay", "wait 12");
		Assert.Null(Play.Text("TimeLabel") ?? Play.Text("CounterLabel"));
		Assert.Equal("Helicopters", Play.Text("HeliLabel"));
		Play.Run("wait 12");
		Assert.True(GameObject.Find("ChaseCar"));
		Assert.Equal("Chase", Play.Text("HeliLabel"));
		round += Play.Run("wait 6.1");
		Assert.True(GameObject.Find("HeavyRain"));
		Assert.Equal("Planes", Play.Text("HeliLabel"));
		bool fire = false;
		// Limited to 40 steps of 5 s so that a round that never ends fails its asserts instead of
		// looping forever.
		for (int i = 0; i < 40 && Play.Text("HeliLabel") != "Practice Round Complete!"; i++)
		{
			round += Play.Run("wait 5", "send HUD ResumePressed");
			fire |= GameObject.Find("FireRain");
		}
		Assert.Contains("lightning", round);
		Assert.True(fire);
		Assert.False(GameObject.Find("ChaseCar"));
		Assert.Equal("Practice Round Complete!", Play.Text("HeliLabel"));
		Assert.Equal(1, Count(round, "victoryClip"));
	}

	[Fact]
	public void AdCheckCountsDownThenShowsTheInterstitialAndPauses()
	{
		Play.Mode("Barrels");
		int closed = 0;
		AdManager.InterstialShownComplete += () => closed++;
		// CheckForAds starts a 5-second countdown label, which ticks down to 4 after 1 s. At 5 s
		// the interstitial shows, the label hides, time stops at scale 0 and the close event fires
		// once.
		Assert.True(GameController.SharedController().CheckForAds());
		Assert.Equal("Ad will be shown in\n5 seconds", Play.Text("AdLabel"));
		Play.Run("wait 1");
		Assert.Equal("Ad will be shown in\n4 seconds", Play.Text("AdLabel"));
		Assert.Contains("ad: HZInterstitialAd shown", Play.Run("wait 4"));
		Assert.Null(Play.Text("AdLabel"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, closed);
	}

	[Fact]
	public void EffectsExpireSpinAndBlink()
	{
		Play.Mode("Barrels", "hit Rocket1", "wait 1");
		Assert.True(GameObject.Find("RocketFlame"));
		// The flame has been inactive since 3.5 s after the hit, and Loot2 turns 50 degrees in 1
		// s.
		Play.Run("wait 2.5");
		Assert.False(Find("RocketFlame").activeSelf);
		float angle = Find("Loot2").transform.localEulerAngles.y;
		Play.Run("wait 1");
		Assert.Equal(angle + 50f, Find("Loot2").transform.localEulerAngles.y, 1);

		GameController.SharedController().ShowVehicleMessage("Chase");
		string blinks = "";
		// Sampled every 0.5 s, the message is hidden first, then blinks on four times and stays
		// hidden.
		for (int i = 0; i < 12; i++)
		{
			Play.Run("wait 0.5");
			blinks += Play.Text("HeliLabel") != null ? "+" : "-";
		}
		Assert.Equal("-+-+-+-+----", blinks);
	}
}
