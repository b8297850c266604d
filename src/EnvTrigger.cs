/*
 * Shows or hides one environment object, and its optional traffic object, to match enablesEnv,
 * then raises EnvVisible or EnvInvisible.
 */
using UnityEngine;

public class EnvTrigger : MonoBehaviour {

    public delegate void EnvTriggerDelegate();

    public GameObject envToControl;
    public GameObject traffic;

    public bool enablesEnv;

    public event EnvTriggerDelegate EnvVisible;
    public event EnvTriggerDelegate EnvInvisible;

	// Use this for initialization
	void Start () 
    {
	}

    void CallEvents()
    {
        if (this.enablesEnv)
        {
            if (EnvVisible != null)
            {
                EnvVisible();
            }
        }
        else
        {
            if (EnvInvisible != null)
            {
                EnvInvisible();
            }
        }
    }

    public void ProcessEnv()
    {
        // Acts only when the current state differs, so a repeated ProcessEnv with the same flag
        // neither toggles traffic nor raises an event again.
        if (envToControl.gameObject.activeSelf != this.enablesEnv)
        {
            envToControl.gameObject.SetActive(this.enablesEnv);

            if (traffic != null)
            {
                traffic.SetActive(this.enablesEnv);
            }

            CallEvents();
        }
    }
}
