/*
 * Drives the car selection screen. The children of cars are the selectable vehicles, index points
 * at the one on screen, and Controller.carNumber holds index+1. Swipes or arrow buttons slide
 * every car with a tween, and each move refreshes the unlock panel from the selected SelectCar's
 * unlock type and value. Buying deducts cash through Controller and unlocks the car; Drive stores
 * the car number and loads the gameplay scene. Most input handlers return early while the
 * low-balance popup is visible.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour
{
	public GameObject background;
	public GameObject cars;
	public GameObject interactableElements;
	public GameObject buyButton;
	public GameObject driveButton;
	public PurchasesPanel purchasesPanel;
	public Popup lowBalancePopup;
	public Text cashText;
	public Text infoText;
	public TotalStats totalStats;
	public CarStats carStats;
	public AudioSource buySource;
	public AudioSource clickSource;
	/// <summary>
	/// Zero-based position of the shown car among the children of cars.
	/// </summary>
	int index;
	
	/// <summary>
	/// False while a slide tween runs, so a second move cannot start before MovementComplete.
	/// </summary>
	bool canMove;
	
	float startingXPos;
	
	// Use this for initialization
	void Start ()
	{
		Controller.Init();
		
		index = 0;
		canMove = true;
		// Only the first car starts active; the others are enabled one at a time as the player
		// moves toward them.
		for (int i = 0; i < cars.transform.childCount; i++)
		{
			Transform car = cars.transform.GetChild(i);
			if (i > 0)
			{
				car.gameObject.SetActive(false);
			}
		}
		
		Controller.carNumber = index+1;
		
		UpdateCash();
		buyButton.SetActive(false);
		infoText.gameObject.SetActive(false);
		UpdatePurchaseUI();
		lowBalancePopup.Hide();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (IsPopupShowing())
			return;
		
		if (Input.GetMouseButtonDown(0))
		{
			startingXPos = Input.mousePosition.x;
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			float xChange = Input.mousePosition.x - startingXPos;
			
			
			// A release more than 200 pixels right of the press shows the previous car, and more
			// than 200 pixels left shows the next; shorter drags are ignored. For example,
			// pressing at 500 and releasing at 750 gives 250 and calls LeftButtonPressed.
			if (xChange > 200)
			{
				LeftButtonPressed();
			} else if (xChange < -200)
			{
				RightButtonPressed();
			}
		}
		
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	void GoToGameplay(int carNum)
	{
		cars.SetActive(false);
		background.SetActive(true);
		interactableElements.SetActive(false);
		Controller.carNumber = carNum;
		
		// The scene load waits half a second after the selection UI is hidden.
		Invoke("LoadGamePlay", .5f);
	}
	
	void LoadGamePlay()
	{
		Resources.UnloadUnusedAssets();
		Application.LoadLevelAsync("GamePlayScene");
		
	}
	
	void MoveCars(float xPos)
	{
		canMove = false;
		int previousIndex = index;
		
		// A negative shift slides the cars left and brings in the next car, so that car is enabled
		// before the tween starts; callers check the bounds first.
		if (xPos < 0)
		{
			cars.transform.GetChild(index +1).gameObject.SetActive(true);
		} else
		{
			cars.transform.GetChild(index-1).gameObject.SetActive(true);
		}
		for (int i = 0; i < cars.transform.childCount; i++)
		{
			Transform car = cars.transform.GetChild(i);
			
			// Only the last child's tween reports completion; all tweens share the same 0.5 second
			// duration, so its completion marks the end of the whole move.
			if (i == cars.transform.childCount-1)
			{
				car.DOLocalMoveX(car.transform.localPosition.x+xPos, 0.5f).OnComplete(() =>
                                                                                      {
					MovementComplete(previousIndex);
				});
			} else
				car.DOLocalMoveX(car.transform.localPosition.x+xPos, 0.5f);
		}
		
		clickSource.Play();
	}
	
	void MovementComplete(int previousIndex)
	{
		canMove = true;
		
		// The car that slid off is disabled, leaving only the selected one active.
		cars.transform.GetChild(previousIndex).gameObject.SetActive(false);
	}
	
	void UpdatePurchaseUI()
	{
		SelectCar selected = cars.transform.GetChild(index).GetComponent<SelectCar>();
		
		Controller.UnlockType unlockType = selected.unlockType;
		int unlockVal = selected.unlockValue;
		
		// Cars of type kUnlocked count as owned whatever Controller reports.
		bool purchased = Controller.IsCarUnlocked();
		if (unlockType == Controller.UnlockType.kUnlocked)
			purchased = true;
		string txt = "Total ";
		bool show = false;
		bool showBuy = false;
		bool showDrive = false;
		if (purchased)
		{
			show = false;
			showBuy = false;
			showDrive = true;
		} else
		{
			int total = 0;
			switch (unlockType)
			{
			case Controller.UnlockType.kTotalDistance:
				txt += "Distance: ";
				total = Controller.GetTotalDistance();
				break;
			case Controller.UnlockType.kTotalJump:
				txt += "Jump: ";
				total = Controller.GetTotalJump();
				break;
			case Controller.UnlockType.kTotalDrift:
				txt += "Drift: ";
				total = Controller.GetTotalDrift();
				break;
			}
			
			if (unlockType != Controller.UnlockType.kCash && unlockType != Controller.UnlockType.kUnlocked)
			{
				float progress = total;
				string unit = "m";
				if (unlockType == Controller.UnlockType.kTotalDistance)
				{
					// Distance is shown in kilometres: a total of 2500 becomes 2.5, giving "Total
					// Distance: 2.5/5 km" when the unlock value is 5.
					progress /= 1000;
					unit = "km";
				}
				// The stat must exceed the target; reaching it exactly still shows the progress
				// text instead of Drive.
				if (progress > unlockVal)
				{
					show = false;
					showBuy = false;
					showDrive = true;
				} else
				{
					if (unlockType == Controller.UnlockType.kTotalDistance)
					{
						txt += progress.ToString("F1") + "/" + unlockVal + " " + unit;
					} else
						txt +=(int)progress + "/" + unlockVal + " "+unit;
					show = true;
					showBuy = false;
					showDrive = false;
				}
			} else if (unlockType == Controller.UnlockType.kCash)
			{
				show = true;
				showBuy = true;
				showDrive = false;
				// Cash cars replace the "Total" text entirely, for example "Unlock by $500", and
				// show the Buy button.
				txt = "Unlock by $" + unlockVal;
			}
		}
		
		infoText.text = txt;
		infoText.gameObject.SetActive(show);
		buyButton.SetActive(showBuy);
		driveButton.SetActive(showDrive);
	}
	
	void DismissPopup()
	{
		lowBalancePopup.Hide();
	}
	
	bool IsPopupShowing()
	{
		return lowBalancePopup.IsVisible();
	}
	
	public void UpdateCash()
	{
		cashText.text = "$ " + Controller.GetAvailableMoney();
		// If the total stats panel is open, it is redrawn so its figures stay current.
		if (totalStats.Showing())
			totalStats.Show(true);
	}
	
	public void LeftButtonPressed()
	{
		if (IsPopupShowing())
			return;
		
		if (canMove)
		{
			if (index > 0)
			{
				MoveCars(20);
				index--;
				
				Controller.carNumber = index+1;
				
				UpdatePurchaseUI();
			}
		}
	}
	
	public void RightButtonPressed()
	{
		if (IsPopupShowing())
			return;
		
		if (canMove)
		{
			if (index < cars.transform.childCount-1)
			{
				MoveCars(-20);
				index++;
				
				Controller.carNumber = index+1;
				
				UpdatePurchaseUI();
			}
		}
	}
	
	public void DrivePressed()
	{
		if (IsPopupShowing())
			return;
		
		GoToGameplay(index+1);
	}
	
	public void CarStatsPressed()
	{
		if (IsPopupShowing())
			return;
		
		carStats.Show(true);
		interactableElements.SetActive(false);
	}
	
	public void TotalStatsPressed()
	{
		if (IsPopupShowing())
			return;
		
		totalStats.Show(true);
		interactableElements.SetActive(false);
	}
	
	public void HideTotalStats()
	{
		totalStats.Show(false);
		interactableElements.SetActive(true);
	}
	
	public void HideCarStats()
	{
		carStats.Show(false);
		interactableElements.SetActive(true);
	}
	
	public void MoreMoneyPressed()
	{
		if (IsPopupShowing())
			return;
		
		purchasesPanel.Show();
		interactableElements.SetActive(false);
	}
	
	public void HideMoreMoney()
	{
		purchasesPanel.Hide();
		interactableElements.SetActive(true);
	}
	
	public void RestorePurchasesPressed()
	{
		
	}
	
	public void RemoveAdsPressed()
	{
		
	}
	
	public void BuyPressed()
	{
		if (IsPopupShowing())
			return;
		
		SelectCar selected = cars.transform.GetChild(index).GetComponent<SelectCar>();
		
		Controller.UnlockType unlockType = selected.unlockType;
		int unlockVal = selected.unlockValue;
		
		int availableMoney = Controller.GetAvailableMoney();
		// Only the cash amount is checked here; UpdatePurchaseUI shows the Buy button only for
		// cash-unlock cars.
		if (availableMoney >= unlockVal)
		{
			Controller.DeductMoney(unlockVal);
			Controller.UnlockCar();
			UpdateCash();
			UpdatePurchaseUI();
			buySource.Play();
		} else
			lowBalancePopup.Show("Cash", "Not Enough Cash to purchase this Vehicle", "Ok", DismissPopup);
	}
	
	public void SharePressed()
	{
		if (IsPopupShowing())
			return;
		
		// Builds a store link for the running platform from Controller's package name or app id;
		// other platforms share nothing.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Controller.isAmazon)
			{
				ShareBunch.GetInstance().ShareText("The secret Racing game that everyone will be talking about: amzn://apps/android?p=" + Controller.amazonPackageName);
			} else
				ShareBunch.GetInstance().ShareText("The secret Racing game that everyone will be talking about: market://details?id=" + Controller.googlePackageName);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ShareController.SharedController().ShowView("The secret Racing game that everyone will be talking about: https://itunes.apple.com/app/id" + Controller.appleId);
		}
	}
}
