/*
 * Builds the main menu scene in code. A menu object holds the mode buttons, a hidden loading group
 * and a click sound. A root object, tagged CarSelectionObj, holds the car selection: five cars
 * with their unlock rules, showroom buttons and texts, hidden panels for purchases and stats, and
 * two hidden popups. Notifications and sharing get objects of their own.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds MainMenuScene as its scene file would hold it.
/// </summary>
public static class MenuScene
{
	public static void Build()
	{
		GameObject menuObject = Make("MainMenu");
		MainMenu menu = menuObject.AddComponent<MainMenu>();
		menu.buttons = Make("ModeButtons", menuObject);
		// Hidden, with its "Loading..." text ready inside.
		menu.loadingGroup = Make("Loading", menuObject, false);
		Label("LoadingText", menu.loadingGroup, "Loading...");
		menu.buttonClick = Sound(menuObject, "click");

		GameObject root = Make("CarSelection", null, true, "CarSelectionObj");
		CarSelection selection = root.AddComponent<CarSelection>();
		selection.background = Make("Background", root, false);
		selection.cars = Make("Cars", root);
		// Cars are Car1 to Car5, built in this order; unlock values pair with each type, such as
		// 15000 cash for Car5.
		Car(selection.cars, Controller.UnlockType.kUnlocked, 0);
		Car(selection.cars, Controller.UnlockType.kTotalDistance, 5);
		Car(selection.cars, Controller.UnlockType.kTotalJump, 300);
		Car(selection.cars, Controller.UnlockType.kTotalDrift, 200);
		Car(selection.cars, Controller.UnlockType.kCash, 15000);
		selection.interactableElements = Make("Showroom", root);
		// Buttons here are labels; the fields keep their objects, not the Text.
		selection.buyButton = Label("BuyButton", selection.interactableElements, "Buy").gameObject;
		selection.driveButton = Label("DriveButton", selection.interactableElements, "Drive").gameObject;
		selection.cashText = Label("CashText", selection.interactableElements);
		selection.infoText = Label("InfoText", selection.interactableElements);

		// Panel makes it inactive, and the panel gets a link back to the selection.
		selection.purchasesPanel = Panel("PurchasesPanel", root, "More Money").AddComponent<PurchasesPanel>();
		selection.purchasesPanel.watchVideoButton = Label("WatchVideoButton", selection.purchasesPanel.gameObject, "Watch Video").gameObject;
		// The video popup sits inside the purchases panel, so it shows only while that panel is
		// active; the low-balance popup hangs from the root.
		selection.purchasesPanel.popup = Popup("VideoPopup", selection.purchasesPanel.gameObject);
		selection.purchasesPanel.carSelection = selection;
		selection.lowBalancePopup = Popup("LowBalancePopup", root);

		// The stats panels start hidden like every Panel.
		GameObject totals = Panel("TotalStats", root, "Total Stats");
		selection.totalStats = totals.AddComponent<TotalStats>();
		selection.totalStats.totalDistanceText = Label("TotalDistanceText", totals);
		selection.totalStats.bestJumpText = Label("BestJumpText", totals);
		selection.totalStats.totalJumpText = Label("TotalJumpText", totals);
		selection.totalStats.bestDriftText = Label("BestDriftText", totals);
		selection.totalStats.totalDriftText = Label("TotalDriftText", totals);
		selection.totalStats.cashEarnedText = Label("CashEarnedText", totals);
		selection.totalStats.cashAvailableText = Label("CashAvailableText", totals);

		GameObject carStats = Panel("CarStats", root, "Car Stats");
		selection.carStats = carStats.AddComponent<CarStats>();
		selection.carStats.topSpeedText = Label("TopSpeedText", carStats);
		selection.carStats.bestJumpText = Label("CarBestJumpText", carStats);
		selection.carStats.bestDriftText = Label("CarBestDriftText", carStats);
		selection.buySource = Sound(root, "buy");
		selection.clickSource = Sound(root, "click");

		Make("Notifications").AddComponent<NotificationsController>();
		Make("Share").AddComponent<ShareController>();
	}

	/// <summary>
	/// The next car, 20 to the right of the one before, as the showroom's slides expect.
	/// </summary>
	static void Car(GameObject cars, Controller.UnlockType unlockType, int unlockValue)
	{
		// The number comes from the children already under cars, so Cars must hold nothing else:
		// the first call makes Car1 at x 0, the fifth Car5 at x 80.
		int number = cars.transform.childCount + 1;
		SelectCar car = Make("Car" + number, cars).AddComponent<SelectCar>();
		car.transform.localPosition = new Vector3(20f * (number - 1), 0f, 0f);
		car.unlockType = unlockType;
		car.unlockValue = unlockValue;
	}

	static Popup Popup(string name, GameObject parent)
	{
		// Hidden, with title, message and button texts named after the popup, as in
		// VideoPopupTitle.
		GameObject popupObject = Make(name, parent, false);
		Popup popup = popupObject.AddComponent<Popup>();
		popup.titleText = Label(name + "Title", popupObject);
		popup.msgText = Label(name + "Message", popupObject);
		popup.buttonText = Label(name + "Button", popupObject);
		return popup;
	}
}
