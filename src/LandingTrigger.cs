/*
 * Sorts trigger contacts by the other collider's tag. Loot is collected, rockets are launched, and
 * helicopters and collideables are hit. Ground, water and boundary contacts do nothing here, and
 * the player field is not read.
 */
using UnityEngine;

public class LandingTrigger : MonoBehaviour 
{
	public Player player;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other) 
	{
		if (other.transform.CompareTag("Ground") || other.transform.CompareTag("Water"))
		{
			if (other.transform.CompareTag("Water"))
			{
			}
		}
		else if (other.transform.CompareTag("Loot"))
		{
			// GetComponent returns null if the tagged object has no Loot, so each tag branch
			// depends on the matching component being present.
			other.transform.GetComponent<Loot>().Collect();
		}
		else if (other.transform.CompareTag("BoundaryCollider"))
		{
		
		}
		else if (other.transform.CompareTag("Rocket"))
		{
			// Fly ignores repeat calls, so entering again does not relaunch the rocket or pay a
			// second time.
			other.transform.GetComponent<Rocket>().Fly();
		}
		else if (other.transform.CompareTag("Heli"))
		{
			other.transform.GetComponent<FlyingObject>().Hit();
		}
		else if (other.transform.CompareTag("Collideable"))
		{
			other.transform.GetComponent<Collideable>().Hit();
		}
	}

	void OnTriggerExit(Collider other) 
	{
		if (other.transform.CompareTag("Ground") || other.transform.CompareTag("Water"))
		{
			if (other.transform.CompareTag("Water"))
			{
			} 
		}
		else if (other.transform.CompareTag("BoundaryCollider"))
		{
		
		}
	}
}
