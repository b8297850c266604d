/*
 * Moves a traffic vehicle along a spline, kinematic and with spinning tires, until the player hits
 * it. It then stops on the path and falls under physics until GotInvisible puts it back on the
 * spline.
 */
using UnityEngine;

public class KTTraffic : MonoBehaviour {
	
	public Transform[] tires;
	
	private SWS.splineMove spline;
	private Rigidbody myRigidbody;

	private bool isHit;

	// Use this for initialization
	void Start () {
		spline = GetComponent<SWS.splineMove>();
		myRigidbody = GetComponent<Rigidbody>();
		// Kinematic while following the spline, so physics does not push it off the path.
		myRigidbody.isKinematic = true;
		myRigidbody.mass = 0.1f;
		isHit = false;
		spline.StartMove();
	}
	
	// Update is called once per frame
	void Update () {
		if (!isHit) {
			for (int i = 0; i < tires.Length; i++) {
				tires[i].Rotate(Vector3.right * Time.deltaTime * 500f);
			}
		}
	}
	
	void OnCollisionEnter(Collision other) {
		if (other.transform.CompareTag ("Player")) {
			Collide ();
		}
	}
	
	void Collide() {
		if (!isHit) {
			isHit = true;
			spline.Pause(0f);	
			myRigidbody.isKinematic = false;
		}
	}
	
	public void ToggleKinematic(bool val) {
		// Turning kinematic off is always allowed, but turning it on is refused while a hit
		// vehicle is falling under physics.
		if ((val && !isHit) || !val) {
			myRigidbody.isKinematic = val;
		}
	}

	/// <summary>
	/// Only a hit vehicle is reset: it resumes the spline, turns kinematic again and has its local
	/// rotation cleared.
	/// </summary>
	public void GotInvisible() {
		if (isHit) {
			spline.Resume();
			isHit = false;
			myRigidbody.isKinematic = true;

			transform.localEulerAngles = Vector3.zero;
		}
	}
}
