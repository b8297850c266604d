// Stand-in for the vehicle physics asset: the body's speed, repair, rotation reset and the mobile
// input component, which has nothing to do here.
using UnityEngine;

public class VehicleParent : MonoBehaviour
{
	public float velMag;

	void FixedUpdate()
	{
		velMag = GetComponent<Rigidbody>().velocity.magnitude;
	}
}

public class VehicleDamage : MonoBehaviour
{
	public void Repair()
	{
		Debug.Log("vehicle repaired");
	}
}

public class VehicleDebug : MonoBehaviour
{
	public void ResetVehicleRotation()
	{
		transform.localEulerAngles = Vector3.zero;
	}
}

public class MobileInputGet : MonoBehaviour
{
}
