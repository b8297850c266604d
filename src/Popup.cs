using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Show fills the three texts, stores the callback and activates the popup. The button then invokes
/// that callback.
/// </summary>
public class Popup : MonoBehaviour 
{
	public Text titleText;
	public Text msgText;
	public Text buttonText;

	public delegate void PopupDelegate();
	public static event PopupDelegate Button1Callback;

	// Use this for initialization
	void Start () 
	{
	
	}

	public void Show(string title, string msg, string btnText, Popup.PopupDelegate callback)
	{
		titleText.text = title;
		msgText.text = msg;
		buttonText.text = btnText;
		// The callback is a static event set with "=", so it replaces the earlier callback for
		// every Popup instance.
		Button1Callback = callback;
		gameObject.SetActive (true);
	}
	
	public void Hide()
	{
		gameObject.SetActive (false);
	}

	public void Button1Pressed()
	{
		if (Button1Callback != null) 
		{
			Button1Callback();
		}
	}

	public bool IsVisible()
	{
		return gameObject.activeSelf;
	}
}
