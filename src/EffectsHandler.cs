/*
 * Switches the weather effect objects on and off. While rain is on, it repeats an intense
 * lightning strike through InvokeRepeating, which StopRain cancels by method name.
 */
using UnityEngine;
using DigitalRuby.ThunderAndLightning;

public class EffectsHandler : MonoBehaviour {

    public GameObject heavyRain;
    public GameObject heavySnow;
    public GameObject fireRain;
    public ThunderAndLightningScript thunderAndLightening;

    // Use this for initialization
    void Start () 
    {
	}

	// StartRain
	public void StartRain()
    {
        heavyRain.SetActive(true);

        // The first strike comes after 5 seconds, then one every 5. Calling StartRain twice
        // schedules two repeats, and StopRain's single CancelInvoke stops both.
        InvokeRepeating("ShowThunder", 5, 5);
	}

	// StopRain
	public void StopRain()
    {
        heavyRain.SetActive(false);

        CancelInvoke("ShowThunder");
	}

    // StartFireRain
    public void StartFireRain()
    {
        fireRain.SetActive(true);
    }

    // StopFireRain
    public void StopFireRain()
    {
        fireRain.SetActive(false);
    }

    void StartSnow()
    {
        heavySnow.SetActive(true);
    }

    void StopSnow()
    {
        heavySnow.SetActive(false);
    }

    void ShowThunder()
    {
        thunderAndLightening.CallIntenseLightning();
    }
}
