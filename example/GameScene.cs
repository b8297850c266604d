/*
 * Builds the gameplay scene in code, wiring each script's fields to the objects and clips it
 * needs. One controller object holds the HUD labels, hidden panels, sound clips, the car, and the
 * groups of obstacles, loot and flyers. An actions object holds two inactive waves of four flyers,
 * the weather effects and the practice timings. Obstacles sit at set distances ahead on z; a
 * traffic car loops a rectangle and each flyer crosses the road at height 40.
 */
using UnityEngine;
using static Build;

/// <summary>
/// Builds GamePlayScene as its scene file would hold it.
/// </summary>
public static class GameScene
{
	public static void Build()
	{
		// The MainCamera tag is what Camera.main looks for.
		Make("Main Camera", null, true, "MainCamera").AddComponent<Camera>();
		GameController game = Make("GameController").AddComponent<GameController>();
		GameObject hud = Make("HUD");
		hud.AddComponent<GamePlayClickHandler>();
		game.msgLabel = Label("MsgLabel", hud);
		game.achLabel = Label("AchLabel", hud);
		game.totalDistanceLabel = Label("DistanceLabel", hud);
		game.speedLabel = Label("SpeedLabel", hud);
		game.cashLabel = Label("CashLabel", hud);
		game.bonusCashLabel = Label("BonusCashLabel", hud);
		game.adShowLabel = Label("AdLabel", hud);
		game.heliLabel = Label("HeliLabel", hud);
		game.counterLabel = Label("CounterLabel", hud);
		game.recordLabel = Label("RecordLabel", hud);
		game.timeLabel = Label("TimeLabel", hud);
		// Panel builds these inactive, so pause and game over start hidden.
		game.pausePanel = Panel("PausePanel", hud, "Paused");
		game.gameOverPanel = Panel("GameOverPanel", hud, "Game Over");
		// Built inactive, with removal after 2 seconds and deactivation set.
		game.explosionEffect = Make("Explosion", null, false);
		AutoDestruct explosion = game.explosionEffect.AddComponent<AutoDestruct>();
		explosion.removalTimeInSeconds = 2f;
		explosion.shouldDeactivate = true;
		Sound(game.explosionEffect, "explosion");
		game.shadows = Make("Shadows").transform;
		// AudioSource.isPlaying counts a clip as playing for its length after Play, so these
		// lengths decide how long each sound holds: 1 s mostly, 2 s for victory, 120 s for
		// background music.
		game.recordJumpClip = new AudioClip("recordJumpClip", 1f);
		game.recordDriftClip = new AudioClip("recordDriftClip", 1f);
		game.speedBonusClip = new AudioClip("speedBonusClip", 1f);
		game.doubleSpeedBonusClip = new AudioClip("doubleSpeedBonusClip", 1f);
		game.bigJumpClip = new AudioClip("bigJumpClip", 1f);
		game.helicopterHitClip = new AudioClip("helicopterHitClip", 1f);
		game.victoryClip = new AudioClip("victoryClip", 2f);
		game.objectiveCompleteClip = new AudioClip("objectiveCompleteClip", 1f);
		game.repairClips = new[] { new AudioClip("repairClip1", 1f), new AudioClip("repairClip2", 1f) };
		game.backgroundClips = new[] { new AudioClip("backgroundClip1", 120f), new AudioClip("backgroundClip2", 120f) };

		GameObject combo = Make("PlayerCameraCombo");
		game.playerCameraCombo = combo.transform;
		// The Player tag is how Commands finds the car for drive and hit.
		GameObject car = Make("Car", combo, true, "Player");
		game.player = car.AddComponent<Player>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<VehicleParent>();
		car.AddComponent<VehicleDamage>();
		car.AddComponent<VehicleDebug>();
		car.AddComponent<MobileInputGet>().enabled = false;
		game.player.lights = Make("Lights", car);
		// The trigger is a child of the car, so it follows the car; the hit command sends its
		// OnTriggerEnter.
		LandingTrigger trigger = Make("LandingTrigger", car).AddComponent<LandingTrigger>();
		trigger.player = game.player;
		trigger.gameObject.AddComponent<BoxCollider>();

		game.normalObjects = Make("NormalObjects");
		// Kinematic obstacles 40, 60 and 80 metres ahead, each with a renderer and a thud sound.
		Collideable("GasBarrel1", game.normalObjects, 40f);
		Collideable("GasBarrel2", game.normalObjects, 60f);
		Collideable("Crate1", game.normalObjects, 80f);
		// Loot has no body and sits at the group's origin, where Make puts it.
		Loot("Loot1", game.normalObjects, 1, 500);
		Loot("Loot2", game.normalObjects, 2, 1000);
		GameObject rocket = Body("Rocket1", game.normalObjects, "Rocket", 100f);
		rocket.AddComponent<Rocket>().particleEffect = Make("RocketFlame", rocket, false);
		// The flame is the rocket's only child at this point, so child 0 is it; its particles stay
		// alive 2 s after each enable.
		rocket.transform.GetChild(0).gameObject.AddComponent<ParticleSystem>().duration = 2f;
		rocket.transform.GetChild(0).gameObject.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		Sound(rocket, "rocketLaunch");
		Make("KinematicZone", game.normalObjects).AddComponent<KinematicTrigger>().gameObject.AddComponent<BoxCollider>();
		LampPost("LampPost1", game.normalObjects);
		LampPost("LampPost2", game.normalObjects);

		GameObject city = Make("City");
		GameObject traffic = Make("Traffic", city);
		// Untagged, so Car never finds it. Its loop of 100 + 20 + 100 + 20 = 240 m takes 12 s at
		// 20 m/s.
		GameObject trafficCar = Body("TrafficCar1", traffic, "Untagged", 30f);
		KTTraffic trafficDriver = trafficCar.AddComponent<KTTraffic>();
		trafficDriver.tires = new[] { Make("Tire1", trafficCar).transform, Make("Tire2", trafficCar).transform };
		Path(trafficCar, 20f, true, new Vector3(10f, 0f, 30f), new Vector3(10f, 0f, 130f), new Vector3(-10f, 0f, 130f), new Vector3(-10f, 0f, 30f));
		GameObject trafficBody = Make("TrafficBody", trafficCar);
		trafficBody.AddComponent<MeshRenderer>();
		trafficBody.AddComponent<KTTrafficRenderer>().parent = trafficDriver;
		// EnvOff and EnvOn both control the city and its traffic; they are made at the root, not
		// under the city.
		EnvTrigger(city, traffic, false);
		EnvTrigger(city, traffic, true);

		game.helis = Make("Helis");
		Flyer("Huey", game.helis, true, 200f);
		// The half group is a child, so deactivating the heli group also hides the half group's
		// flyers; planes repeat this below.
		game.halfHelis = Make("HalfHelis", game.helis);
		Flyer("Helicopter2", game.halfHelis, true, 300f);
		game.planes = Make("Planes");
		Flyer("Plane1", game.planes, true, 250f);
		game.halfPlanes = Make("HalfPlanes", game.planes);
		Flyer("Plane2", game.halfPlanes, true, 350f);

		ActionsController actions = Make("Actions").AddComponent<ActionsController>();
		// Each wave is built inactive and holds four flyers that do not fly at start.
		actions.heliController = Wave("HeliWave", "WaveHelicopter");
		actions.planesController = Wave("PlaneWave", "WavePlane");
		GameObject effects = Make("Effects");
		actions.effectHandler = effects.AddComponent<EffectsHandler>();
		actions.effectHandler.heavyRain = Make("HeavyRain", effects, false);
		actions.effectHandler.heavySnow = Make("HeavySnow", effects, false);
		actions.effectHandler.fireRain = Make("FireRain", effects, false);
		actions.effectHandler.thunderAndLightening = Make("Thunder", effects).AddComponent<DigitalRuby.ThunderAndLightning.ThunderAndLightningScript>();
		actions.chaseCar = Make("ChaseCar", null, false);
		Practice(actions);
	}

	/// <summary>
	/// The practice round's timings, in minutes: about two and a quarter in all.
	/// </summary>
	static void Practice(ActionsController actions)
	{
		// Times are in minutes; the last event, the third chase car, starts at 2 and lasts 0.2.
		actions.practiceRainDelay = 0.5f;
		actions.practiceRainTime = 0.25f;
		actions.practiceFireRainDelay = 1f;
		actions.practiceFireRainTime = 0.25f;
		actions.practiceTwoHeliFlyDelay = 0.2f;
		actions.practiceChaseCar1Delay = 0.4f;
		actions.practiceChaseCar1Duration = 0.2f;
		actions.practiceTwoPlanesFlyDelay = 0.5f;
		actions.practiceThreeHeliFlyDelay = 0.8f;
		actions.practiceChaseCar2Delay = 1f;
		actions.practiceThreePlanesFlyDelay = 1.1f;
		actions.practiceThreeHeli2FlyDelay = 1.4f;
		actions.practiceFourPlanesFlyDelay = 1.6f;
		actions.practiceFourHeliFlyDelay = 1.8f;
		actions.practiceChaseCar3Delay = 2f;
		actions.practiceChaseCar3Duration = 0.2f;
	}

	/// <summary>
	/// An object the car can touch, with a body and a collider, z metres ahead of the start.
	/// </summary>
	static GameObject Body(string name, GameObject parent, string tag, float z)
	{
		GameObject body = Make(name, parent, true, tag);
		// Make zeroed localPosition, so z is all the offset from the parent.
		body.transform.localPosition = new Vector3(0f, 0f, z);
		body.AddComponent<Rigidbody>().isKinematic = true;
		// No collisions are detected, so these colliders are met only through the hit and zone
		// commands.
		body.AddComponent<BoxCollider>();
		return body;
	}

	static void Collideable(string name, GameObject parent, float z)
	{
		GameObject collideable = Body(name, parent, "Collideable", z);
		collideable.AddComponent<MeshRenderer>();
		collideable.AddComponent<Collideable>();
		Sound(collideable, "thud");
	}

	static void Loot(string name, GameObject parent, int lootId, int lootVal)
	{
		// Only this and the lamp posts skip Body, so neither has a Rigidbody.
		GameObject loot = Make(name, parent, true, "Loot");
		loot.AddComponent<BoxCollider>();
		loot.AddComponent<MeshRenderer>();
		Sound(loot, "coin", 0.5f);
		loot.AddComponent<Rotate>();
		Loot pickup = loot.AddComponent<Loot>();
		pickup.lootId = lootId;
		pickup.lootVal = lootVal;
	}

	static void LampPost(string name, GameObject parent)
	{
		GameObject post = Make(name, parent);
		post.AddComponent<BoxCollider>();
		post.AddComponent<MeshRenderer>();
		// The light child is made before the LampPost component is added.
		Make(name + "Light", post);
		post.AddComponent<LampPost>();
	}

	static void EnvTrigger(GameObject city, GameObject traffic, bool enablesEnv)
	{
		EnvTrigger trigger = Make(enablesEnv ? "EnvOn" : "EnvOff").AddComponent<EnvTrigger>();
		trigger.envToControl = city;
		trigger.traffic = traffic;
		trigger.enablesEnv = enablesEnv;
	}

	/// <summary>
	/// Returns the mover so Flyer can hook up its end-of-path callback.
	/// </summary>
	static SWS.splineMove Path(GameObject mover, float speed, bool loop, params Vector3[] waypoints)
	{
		SWS.splineMove path = mover.AddComponent<SWS.splineMove>();
		path.speed = speed;
		path.loop = loop;
		path.waypoints = waypoints;
		return path;
	}

	/// <summary>
	/// A helicopter or plane crossing 200 m, z metres ahead, at 40 m/s.
	/// </summary>
	static FlyingObject Flyer(string name, GameObject parent, bool flyAtStart, float z)
	{
		GameObject flyer = Body(name, parent, "Heli", z);
		FlyingObject flying = flyer.AddComponent<FlyingObject>();
		flying.flyAtStart = flyAtStart;
		flying.topPropeller = Make(name + "Rotor", flyer).transform;
		flying.sidePropeller = Make(name + "TailRotor", flyer).transform;
		// Smoke starts inactive.
		flying.particleEffects = Make(name + "Smoke", flyer, false);
		flying.animator = flyer.AddComponent<Animator>();
		// A looping source counts as playing from Play until Stop, regardless of the clip's
		// length.
		Sound(flyer, "rotor").loop = true;
		// From x -100 to x 100 at 40 m/s takes 5 s, after which the path calls ReachedDestination.
		Path(flyer, 40f, false, new Vector3(-100f, 40f, z), new Vector3(100f, 40f, z)).endOfPath = flying.ReachedDestination;
		return flying;
	}

	static FlyController Wave(string name, string flyerName)
	{
		GameObject wave = Make(name, null, false);
		FlyController controller = wave.AddComponent<FlyController>();
		controller.flyingObjects = new FlyingObject[4];
		for (int i = 0; i < 4; i++)
			controller.flyingObjects[i] = Flyer(flyerName + (i + 1), wave, false, 150f + 50f * i);
		return controller;
	}
}
