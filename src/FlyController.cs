/*
 * Launches the first maxCount flying objects in its array and hides itself once that many report
 * back, then raises FlightComplete with the count.
 */
using UnityEngine;

public class FlyController : MonoBehaviour {

    public delegate void FlyControllerDelegate(int maxCount);

    public FlyingObject[] flyingObjects;

    int maxFlyingObjCount = -1;
    int reachedDestinationCount = -1;

	// Use this for initialization
	void Start () 
    {
	}

    public event FlyControllerDelegate FlightComplete;

    public void Activate(int maxCount)
    {
        this.gameObject.SetActive(true);

        maxFlyingObjCount = maxCount;
        reachedDestinationCount = 0;
        // A maxCount above flyingObjects.Length throws IndexOutOfRangeException; null slots are
        // skipped.
        for (int i = 0; i < maxCount; i++)
        {
            if (flyingObjects[i])
            {
                flyingObjects[i].Fly(this);
            }
        }
    }

    public void HeliReachedDestination()
    {
        reachedDestinationCount++;

        // Uses equality, so only the report that brings the count exactly to maxCount completes
        // the flight. Before Activate the count starts at -1 and the target is -1, so a stray
        // report (count 0) does not match.
        if (reachedDestinationCount == maxFlyingObjCount)
        {
            this.gameObject.SetActive(false);

            if (FlightComplete != null)
            {
				FlightComplete(maxFlyingObjCount);
            }
        }
    }
}
