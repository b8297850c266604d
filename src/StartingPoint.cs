using UnityEngine;

public class StartingPoint : MonoBehaviour 
{
	/// <summary>
	/// Environment object tied to this starting point, set in the inspector.
	/// </summary>
	public GameObject parentEnv;

	// Use this for initialization
	void Start () 
	{
	}
}
