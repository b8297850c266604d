/*
 * Show(true) reads lifetime totals and bests from Controller, writes them into the text fields,
 * then activates the screen. Show(false) only deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalStats : MonoBehaviour 
{
	public Text totalDistanceText;
	public Text bestJumpText;
	public Text totalJumpText;
	public Text bestDriftText;
	public Text totalDriftText;
	public Text cashEarnedText;
	public Text cashAvailableText;

	// Use this for initialization
	void Start () 
	{
	}

	public void Show(bool show)
	{
		if (show) 
		{
			float totalDist = Controller.GetTotalDistance ();
			int bestJump = Controller.GetBestJump ();
			float totalJump = Controller.GetTotalJump ();
			int bestDrift = Controller.GetBestDrift ();
			float totalDrift = Controller.GetTotalDrift ();
			int totalCash = Controller.GetTotalMoney ();
			int totalAvailable = Controller.GetAvailableMoney ();

			string unitDist = "m";
			string unitJump = "m";
			string unitDrift = "m";
			// Totals above 1000 show in km with one decimal, otherwise as truncated whole metres.
			// 1534.7 becomes "1.5 km", 999.9 becomes "999 m", and exactly 1000 stays "1000 m".
			if (totalDist > 1000) 
			{
				unitDist = "km";
				totalDist /= 1000;
				totalDistanceText.text = "Distance Travelled: " + totalDist.ToString("F1") + " " + unitDist;
			} 
			else 
			{
				totalDistanceText.text = "Distance Travelled: " + (int)totalDist + " " + unitDist;
			}

			// Jump and drift totals follow the same 1000 threshold and formatting.
			if (totalJump > 1000) 
			{
				unitJump = "km";
				totalJump /= 1000;
				totalJumpText.text = "Total Jump: " + totalJump.ToString("F1") + " " + unitJump;
			} 
			else 
			{
				totalJumpText.text = "Total Jump: " + (int)totalJump + " " + unitJump;
			}

			if (totalDrift > 1000) 
			{
				unitDrift = "km";
				totalDrift /= 1000;
				totalDriftText.text = "Total Drift: " + totalDrift.ToString ("F1") + " " + unitDrift;
			}
			else 
			{
				totalDriftText.text = "Total Drift: " + (int)totalDrift + " " + unitDrift;
			}

			// Best values are integers and always shown in metres, without km conversion.
			bestJumpText.text = "Best Jump: " + bestJump + " m";
			bestDriftText.text = "Best Drift: " + bestDrift + " m";

			cashEarnedText.text = "Cash Earned: $" + totalCash;
			cashAvailableText.text = "Cash Available: $" + totalAvailable;
		}

		gameObject.SetActive (show);
	}

	public bool Showing()
	{
		return gameObject.activeSelf;
	}
}
