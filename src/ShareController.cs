using UnityEngine;

/// <summary>
/// Keeps the first instance as a shared singleton. On iPhone only, it passes the game object's name
/// and a message to a native share view through an internal plugin function.
/// </summary>
public class ShareController : MonoBehaviour 
{
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void showShareView(string gameobjectName, string message);
	
	private static ShareController sharedInstance;
	
	void Awake()
	{
		if (sharedInstance == null)
		{
			sharedInstance = this;
		}
	}
	
	void Start () 
	{
	}
	
	public static ShareController SharedController()
	{
		return sharedInstance;
	}
	
	public void ShowView(string message)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			showShareView(gameObject.name, message);
		}
	}
}
