using UnityEngine;
using static Build;

/// <summary>
/// Builds GamePlayScene as its scene file would hold it.
/// </summary>
public static class GameScene
{
	public static void Build()
	{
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
		game.pausePanel = Panel("PausePanel", hud, "Paused");
		game.gameOverPanel = Panel("GameOverPanel", hud, "Game Over");
		game.explosionEffect = Make("Explosion", null, false);
		AutoDestruct explosion = game.explosionEffect.AddComponent<AutoDestruct>();
		explosion.removalTimeInSeconds = 2f;
		explosion.shouldDeactivate = true;
		Sound(game.explosionEffect, "explosion");
		game.shadows = Make("Shadows").transform;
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
		GameObject car = Make("Car", combo, true, "Player");
		game.player = car.AddComponent<Player>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<VehicleParent>();
		car.AddComponent<VehicleDamage>();
		car.AddComponent<VehicleDebug>();
		car.AddComponent<MobileInputGet>().enabled = false;
		game.player.lights = Make("Lights", car);
		LandingTrigger trigger = Make("LandingTrigger", car).AddComponent<LandingTrigger>();
		trigger.player = game.player;
		trigger.gameObject.AddComponent<BoxCollider>();

		game.normalObjects = Make("NormalObjects");
		game.helis = Make("Helis");
		game.halfHelis = Make("HalfHelis", game.helis);
		game.planes = Make("Planes");
		game.halfPlanes = Make("HalfPlanes", game.planes);
	}
}
