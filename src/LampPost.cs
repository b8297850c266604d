/*
 * Lamp post that switches its lit look with the GameController light events. Awake loads the
 * normal and lit materials, moves the first child light under the shadows transform, and
 * subscribes once to TurnOnLights and TurnOffLights. After a player hit the light stays off, but
 * the post's material still follows the events.
 */
using UnityEngine;

public class LampPost : MonoBehaviour {
	private GameObject light;
	private Material normalMaterial;
	private Material litMaterial;
	private bool hasRegisteredForDelegate = false;
	private bool shouldTurnOnLight;
	
	private bool isHit = false;
	
	void Awake() {
		normalMaterial = Resources.Load ("Materials/roads") as Material;
		litMaterial = Resources.Load ("Materials/roadsK") as Material;
		
		if (this.transform.childCount > 0) {
			light = this.transform.GetChild (0).gameObject;
			// Needs SharedController to return an instance when this Awake runs. Once moved, the
			// light no longer follows this post.
			light.transform.parent = GameController.SharedController().shadows;
			light.SetActive (false);
		}
		
		RegisterLightEvent();
	}

	// Use this for initialization
	void Start () {
		
	}
	
	void OnDisable() {
		if (GameController.SharedController()) {
		}
	}
	
	void OnCollisionEnter(Collision other) {
		if (other.transform.CompareTag ("Player") && !isHit) {
			isHit = true;
			if (light) {
				light.SetActive(false);
			}
		}
	}
	
	void RegisterLightEvent() {
		if (!hasRegisteredForDelegate) {
				hasRegisteredForDelegate = true;
				GameController.SharedController().TurnOnLights += TurnOnLight;
				GameController.SharedController().TurnOffLights += TurnOffLight;
		}
	}
	
	void TurnOnLight() {
		if (light && !isHit) {
				light.SetActive (true);	
		}
		// The material changes even on a hit post, whose light stays off.
		GetComponent<MeshRenderer>().material = litMaterial;
	}
	
	void TurnOffLight() {	
		if (light && !isHit) {
				light.SetActive (false);
		}
		GetComponent<MeshRenderer>().material = normalMaterial;
	}
	
	void OnBecameVisible() {
		if (light) {
			// When the post comes into view, its material is matched to the light's state, and it
			// is only reassigned when it differs.
			if (light.activeSelf && GetComponent<MeshRenderer>().sharedMaterial != litMaterial) {
				GetComponent<MeshRenderer>().material = litMaterial;
			}
			else if (!light.activeSelf && GetComponent<MeshRenderer>().sharedMaterial != normalMaterial) {
				GetComponent<MeshRenderer>().material = normalMaterial;
			}
		}
	}
}
