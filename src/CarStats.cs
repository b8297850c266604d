/*
 * Fills the record speed, jump and drift texts from Controller's stored records each time it is
 * shown, then sets the panel active or inactive; hiding leaves the texts unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarStats : MonoBehaviour {

	public Text		topSpeedText;
	public Text		bestJumpText;
	public Text		bestDriftText;

	// Use this for initialization
	void Start () {
	
	}

	public void Show(bool show)
	{
		if (show)
		{
			int topSpeed = Controller.GetRecordSpeed();
			int jump = Controller.GetRecordJump();
			int drift = Controller.GetRecordDrift();
			
			topSpeedText.text = "Top Speed: " + topSpeed + " km/h";
			bestJumpText.text = "Best Jump: " + jump + " m";
			bestDriftText.text = "Best Drift: " + drift + " m";
		}
		this.gameObject.SetActive(show);
	}

}
