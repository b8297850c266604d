using UnityEngine;

public class Rotate : MonoBehaviour 
{
	public float speed = 50;
	public Vector3 direction = Vector3.up;

	Transform myTransform;

	// Use this for initialization
	void Start () 
	{
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Degrees per second around direction; speed 50 turns 50 degrees each second.
		myTransform.Rotate (direction * Time.deltaTime * speed);
	}
}
