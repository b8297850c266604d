/*
 * Runs the timed practice round. When the game type is practice, Start schedules every event at
 * once through Invoke and InvokeRepeating, so rain, fire rain, helicopter and plane waves, chase
 * car runs and ad checks each fire on their own timer rather than one after another. Vehicle waves
 * announce themselves through GameController, subscribe to their FlyController's FlightComplete
 * event and unsubscribe when it fires. The round ends in FinishPractice, either directly or after
 * an interstitial closes, because AdManager raises InterstialShownComplete when the ad reports its
 * hide state.
 */
using UnityEngine;

public class ActionsController : MonoBehaviour
{
	public EffectsHandler effectHandler;
	public GameObject chaseCar;
	public FlyController heliController;
	public FlyController planesController;

	/// <summary>
	/// Delays and durations below are multiplied by 60 before being passed to Invoke as seconds, so
	/// a value of 1.5 schedules an event 90 seconds after Start.
	/// </summary>
	public float practiceRainDelay;
	public float practiceRainTime;
	public float practiceFireRainDelay;
	public float practiceFireRainTime;
	public float practiceTwoHeliFlyDelay;
	public float practiceChaseCar1Delay;
	public float practiceChaseCar1Duration;
	public float practiceTwoPlanesFlyDelay;
	public float practiceThreeHeliFlyDelay;
	public float practiceChaseCar2Delay;
	public float practiceThreePlanesFlyDelay;
	public float practiceThreeHeli2FlyDelay;
	public float practiceFourPlanesFlyDelay;
	public float practiceFourHeliFlyDelay;
	public float practiceChaseCar3Delay;
	public float practiceChaseCar3Duration;




	// Use this for initialization
	void Start ()
	{
		if (Controller.gameType == Constants.GameType.kPractice)
		{
			ExecutePracticeCycle();
		}
	}

	void ExecutePracticeCycle()
	{
		// The first call comes after one full delay and then repeats every delay; nothing in this
		// class cancels these repeats.
		InvokeRepeating("StartNormalRain", practiceRainDelay*60, practiceRainDelay*60);
		InvokeRepeating("StartFireRain", practiceFireRainDelay*60, practiceFireRainDelay*60);

		Invoke("Activate2Helis", practiceTwoHeliFlyDelay*60);
		Invoke("ActivateChaseCar", practiceChaseCar1Delay*60);
		// Hiding the car and the ad check share the same time: the first chase's delay plus its
		// duration.
		Invoke("DeactivateChaseCar", (practiceChaseCar1Duration+practiceChaseCar1Delay)*60);
		Invoke("CheckForAd", (practiceChaseCar1Duration+practiceChaseCar1Delay)*60);

		Invoke ("Activate2Planes", practiceTwoPlanesFlyDelay*60);
		Invoke("Activate3Helis", practiceThreeHeliFlyDelay*60);
		Invoke("ActivateChaseCar", practiceChaseCar2Delay*60);
		Invoke("DeactivateChaseCar", (practiceChaseCar1Duration+practiceChaseCar2Delay)*60);

		Invoke("Activate3Planes", practiceThreePlanesFlyDelay*60);
		Invoke("Activate3Helis", practiceThreeHeli2FlyDelay*60);
		Invoke("Activate4Planes", practiceFourPlanesFlyDelay*60);
		Invoke("Activate4Helis", practiceFourHeliFlyDelay*60);


		Invoke("ActivateChaseCar", practiceChaseCar3Delay*60);
		Invoke("DeactivateChaseCar", (practiceChaseCar3Duration+practiceChaseCar3Delay)*60);
		Invoke("CheckForFinalAd", (practiceChaseCar3Duration+practiceChaseCar3Delay)*60);

	}

	void ShowVehicleMessage(string msg)
	{
		GameController.SharedController().ShowVehicleMessage(msg);
	}

	void StartNormalRain()
	{
		effectHandler.StartRain();
		// The stop is scheduled by name on the EffectsHandler, so that component runs StopRain
		// after practiceRainTime*60 seconds.
		effectHandler.Invoke("StopRain", practiceRainTime*60);
	}

	void StartFireRain()
	{
		effectHandler.StartFireRain();
		effectHandler.Invoke("StopFireRain", practiceFireRainTime*60);
	}

	void Activate2Helis()
	{
		ShowVehicleMessage("Helicopters");
		heliController.FlightComplete += HeliFlightComplete;
		heliController.Activate(2);
	}

	void Activate3Helis()
	{
		ShowVehicleMessage("Helicopters");
		heliController.FlightComplete += HeliFlightComplete;
		heliController.Activate(3);
	}

	void Activate4Helis()
	{
		ShowVehicleMessage("Helicopters");
		heliController.FlightComplete += HeliFlightComplete;
		heliController.Activate(4);
	}

	void ActivateChaseCar()
	{
		ShowVehicleMessage("Chase");
		chaseCar.SetActive(true);
	}

	void DeactivateChaseCar()
	{
		chaseCar.SetActive(false);
	}

	void CheckForAd()
	{
		GameController.SharedController().CheckForAds();
	}

	void CheckForFinalAd()
	{
		bool showedAd = GameController.SharedController().CheckForAds();
		if (showedAd)
		{
			// An ad is showing, so finishing waits until AdManager raises InterstialShownComplete
			// when the interstitial hides.
			AdManager.InterstialShownComplete += FinishPractice;
		}
		else
		{
			FinishPractice();
		}
	}

	void Activate2Planes()
	{
		ShowVehicleMessage("Planes");
		planesController.FlightComplete += PlaneFlightComplete;
		planesController.Activate(2);
	}

	void Activate3Planes()
	{
		ShowVehicleMessage("Planes");
		planesController.FlightComplete += PlaneFlightComplete;
		planesController.Activate(3);
	}

	void Activate4Planes()
	{
		ShowVehicleMessage("Planes");
		planesController.FlightComplete += PlaneFlightComplete;
		planesController.Activate(4);
	}

	void FinishPractice()
	{
		// Removing a handler that was never added does nothing, so this is harmless on the direct
		// path and keeps later interstitials from finishing the round again.
		AdManager.InterstialShownComplete -= FinishPractice;
		ShowVehicleMessage("Practice Round Complete!");
		GameController.SharedController().PlayVictorySound();
	}

	void HeliFlightComplete(int maxCount)
	{
		heliController.FlightComplete -= HeliFlightComplete;
		// Only a helicopter wave that reports a count of 3 triggers an ad check.
		if (maxCount == 3)
			CheckForAd();
	}

	void PlaneFlightComplete(int maxCount)
	{
		planesController.FlightComplete -= PlaneFlightComplete;
	}
}
