/*
 * Shows an object for a set time, then deactivates or destroys it depending on shouldDeactivate;
 * Activate also plays an attached AudioSource after soundDelay seconds when one exists.
 */
using UnityEngine;

public class AutoDestruct : MonoBehaviour {

	public float removalTimeInSeconds;
	public float soundDelay = 0f;
	public bool shouldDeactivate = false;

	public void Activate()
	{
		this.gameObject.SetActive(true);
		Invoke("Remove", removalTimeInSeconds);
		if (GetComponent<AudioSource>())
			Invoke("PlaySound", soundDelay);
	}

	public void Deactivate()
	{
		this.gameObject.SetActive(false);
	}

	void Remove()
	{
		if (shouldDeactivate)
			gameObject.SetActive(false);
		else
			Destroy(this.gameObject);
	}

	void PlaySound()
	{
		GetComponent<AudioSource>().Play();
	}
}
