/*
 * Start hides a rocket Controller records as hit. Fly records the hit, pays 200, and after one
 * second makes the body non-kinematic and starts particles and sound. FixedUpdate then pushes it
 * up until y passes 100 and it is deactivated.
 */
using UnityEngine;

public class Rocket : MonoBehaviour 
{
	public GameObject particleEffect;
	public int rocketNumber = 1;
	bool isFlying;
	Rigidbody myRigidbody;
	Transform myTransform;

	// Use this for initialization
	void Start () 
	{
		if (Controller.IsRocketHit (rocketNumber))
		{
			gameObject.SetActive(false);
		}
	}
	
	void FixedUpdate () 
	{
		if (isFlying)
		{
			// myRigidbody is assigned only in ActivateRocket, so nothing happens during the
			// one-second delay.
			if (myRigidbody) 
			{
				myRigidbody.AddForce (Vector3.up * Time.deltaTime * 1000);

				if (myTransform.position.y > 100)
				{
					gameObject.SetActive(false);
				}
			}
		}
	}

	public void Fly()
	{
		if (!isFlying) 
		{
			Invoke ("ActivateRocket", 1.0f);
			isFlying = true;
			Controller.HitRocket(rocketNumber);
			GameController.SharedController().AddEarnedCash(200, string.Empty);
		}
	}
	
	void ActivateRocket()
	{
		if (myRigidbody == null) 
		{
			myRigidbody = GetComponent<Rigidbody>();
		}

		if (myTransform == null) 
		{
			myTransform = GetComponent<Transform>();
		}

		myRigidbody.isKinematic = false;
		particleEffect.SetActive (true);
		GetComponent<AudioSource>().Play();
	}
}
