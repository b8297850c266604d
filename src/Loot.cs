/*
 * A pickup worth lootVal cash and keyed by lootId in Controller. Start hides loot already recorded
 * as collected.
 */
using UnityEngine;

public class Loot : MonoBehaviour 
{
	public int lootId = 1;
	public int lootVal = 500;

	bool isCollected = false;

	// Use this for initialization
	void Start () 
	{
		if (Controller.IsLootCollected (lootId, lootVal)) 
		{
			gameObject.SetActive (false);
		}
	}

	public void Collect()
	{
		// Stops a second trigger contact from paying again while the sound plays.
		if(!isCollected)
		{
			isCollected = true;
			GetComponent<BoxCollider>().enabled = false;
			GetComponent<MeshRenderer>().enabled = false;
			GetComponent<AudioSource> ().Play ();

			if (GameController.SharedController ())
			{
				GameController.SharedController().AddEarnedCash(lootVal, string.Empty);
			}

			Controller.CollectLoot(lootId, lootVal);

			// Destruction waits for the clip's length so the sound can finish, while the hidden
			// collider and renderer make the pickup look gone at once.
			Destroy (gameObject,GetComponent<AudioSource> ().clip.length);
		}
	}
}
