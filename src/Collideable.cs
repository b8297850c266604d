/*
 * Handles a physics prop that can be knocked over. ToggleKinematic switches it between free
 * physics and a polled settle check, and Hit plays its sound and handles gas barrels. Once a hit
 * prop comes to rest, it becomes kinematic and is disabled as soon as no camera renders it.
 */
using UnityEngine;

public class Collideable : MonoBehaviour {

	Rigidbody myRigidbody;
	bool canBecomeKinematic;

	bool isHit;

	bool hasExploded;
	bool hasCountedScore;

	// Use this for initialization
	void Start () {
		myRigidbody = GetComponent<Rigidbody>();
		myRigidbody.mass = 0.01f;
		canBecomeKinematic = false;
		isHit = false;
	}
	
	void CheckToTurnOnKinematic()
	{
		if (canBecomeKinematic)
		{
			// Resting means a speed under 0.2; the check then cancels itself, so it takes effect
			// once per ToggleKinematic(false).
			if (myRigidbody.velocity.magnitude < 0.2f && !myRigidbody.isKinematic)
			{
				myRigidbody.isKinematic = true;
				canBecomeKinematic = false;
				CancelInvoke("CheckToTurnOnKinematic");
				if (isHit)
				{
					CancelInvoke("CheckForRemoval");
					InvokeRepeating("CheckForRemoval", 0.4f, 0.4f);
				}
			}
			
		}
	}
	
	void CheckForRemoval()
	{
		if (GetComponent<MeshRenderer>())
		{
			if (!GetComponent<MeshRenderer>().isVisible)
			{
				CancelInvoke("CheckForRemoval");
				gameObject.SetActive(false);
			}
		} else
		{
			CancelInvoke("CheckForRemoval");
		}
			
	}

	public void ToggleKinematic(bool activate)
	{
		if (GetComponent<Rigidbody>())
		{
			CancelInvoke("CheckToTurnOnKinematic");
			if (activate)
			{
				// Passing true clears isKinematic so physics moves the object, and the pending
				// settle check stays cancelled.
				myRigidbody.isKinematic = !activate;
				canBecomeKinematic = false;
			} else
			{
				canBecomeKinematic = true;
				
				InvokeRepeating("CheckToTurnOnKinematic", 0.4f, 0.4f);
			}
		}
	}

	public void Hit()
	{
		isHit = true;
		if (GetComponent<AudioSource>())
			GetComponent<AudioSource>().Play();
		// The explosion and the score each have their own flag, so repeated hits trigger each of
		// them only once.
		if (transform.name.Contains("GasBarrel") && !hasExploded)
		{
			hasExploded = true;
			GameController.SharedController().ShowExplosion();
		}
		if (transform.name.Contains("GasBarrel") && Controller.gameType == Constants.GameType.kGameBarrels && !hasCountedScore)
		{
			hasCountedScore = true;
			GameController.SharedController().IncreaseScore(1);
		}
	}
}
