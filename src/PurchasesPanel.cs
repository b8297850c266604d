/*
 * Offers cash for a rewarded video. If AdManager has one ready, a completion handler is registered
 * and the video shown. Otherwise a popup reports none is available and hides the button until
 * HidePopup restores it.
 */
using UnityEngine;

public class PurchasesPanel : MonoBehaviour 
{
	public GameObject watchVideoButton;
	public Popup popup;
	public CarSelection carSelection;
	bool isVideoShowing;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	void VideoSuccessButton()
	{
		// The handler removes itself, hides the button behind a popup, credits 400 to Controller
		// and refreshes the car selection cash display.
		AdManager.UnRegisterRewardVideoCompletion ();
		watchVideoButton.gameObject.SetActive (false);
		popup.Show ("Video", "Video Completed, You Earned $400.", "Ok", HidePopup);
		Controller.UpdateMoney (400);
		carSelection.UpdateCash ();
	}
	
	void HidePopup()
	{
		watchVideoButton.gameObject.SetActive (true);
		popup.Hide ();
	}

	public void Show()
	{
		gameObject.SetActive (true);
		popup.Hide ();
	}
	
	public void Hide()
	{
		gameObject.SetActive (false);
		popup.Hide ();
	}

	public void WatchVideoPressed()
	{
		if (isVideoShowing) 
		{
			return;
		}

		if (AdManager.IsRewardedVideoAvailable ()) 
		{
			AdManager.RegisterRewardVideoCompletion (VideoSuccessButton);
			AdManager.ShowRewardedVideo ();
		} 
		else 
		{
			watchVideoButton.gameObject.SetActive (false);
			popup.Show("Video", "Video Not Available, Try Again Later", "Ok", HidePopup);
		}
	}
}
