/*
 * Adjusts physics for objects entering and leaving this trigger. A Collideable is made kinematic
 * inside it, while a KTTraffic vehicle is made non-kinematic inside it; leaving reverses each
 * change.
 */
using UnityEngine;

public class KinematicTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.transform.CompareTag ("Collideable")) {
			other.transform.GetComponent<Collideable>().ToggleKinematic(true);
		}
		else if (other.transform.GetComponent<KTTraffic>()) {
			other.transform.GetComponent<KTTraffic>().ToggleKinematic(false);
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.transform.CompareTag ("Collideable")) {
			other.transform.GetComponent<Collideable>().ToggleKinematic(false);
		}
		else if (other.transform.GetComponent<KTTraffic>()) {
			other.transform.GetComponent<KTTraffic>().ToggleKinematic(true);
		}
	}
}
