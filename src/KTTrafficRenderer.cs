/*
 * Tells the linked traffic vehicle when this renderer leaves every camera's view.
 */
using UnityEngine;

public class KTTrafficRenderer : MonoBehaviour {
	
	public KTTraffic parent;
	
	public void OnBecameInvisible() {
		if (parent) {
			parent.GotInvisible();	
		}
	}
}
