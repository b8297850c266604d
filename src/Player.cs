/*
 * Start reparents the vehicle to its root's parent, enables mobile input on iPhone and Android,
 * and turns the lights off. Update reports speed and distance moved to the game controller.
 */
using UnityEngine;

public class Player : MonoBehaviour 
{
	public GameObject lights;

	private Transform myTransform;
	private VehicleParent vehicleParent;
	private Vector3 myLastPos;

	void Start ()
	{
		myTransform = transform;
		myTransform.parent = myTransform.root.parent;
		vehicleParent = GetComponent<VehicleParent> ();

		if ((Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)) 
		{
			GetComponent<MobileInputGet>().enabled = true;
		}

		TurnOffLights ();

		myLastPos = myTransform.position;
	}

	void Update ()
	{
		if (GameController.SharedController ()) 
		{
			// velMag is scaled by 3.2 and truncated, so 10 reports as 32.
			GameController.SharedController ().UpdateSpeed ((int)(vehicleParent.velMag * 3.2f));
			
			float dist = Vector3.Distance(myTransform.position, myLastPos);
			GameController.SharedController().UpdateDistance(dist);
		}

		// Updated even without a game controller, so each reported distance covers only one frame.
		myLastPos = myTransform.position;
	}
	
	public void TurnOnLights()
	{
		lights.SetActive (true);
	}
	
	public void TurnOffLights()
	{
		lights.SetActive (false);
	}

	public void MuteEngineSound(bool mute)
	{
	}
}
