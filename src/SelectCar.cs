using UnityEngine;

/// <summary>
/// Holds how this car unlocks and the value that unlock needs.
/// </summary>
public class SelectCar : MonoBehaviour 
{
	public Controller.UnlockType unlockType;
	public int unlockValue;

	// Use this for initialization
	void Start () {
	
	}
}
