/*
 * Forwards UI button presses to the shared GameController, so these handlers need SharedController
 * to return a live instance when pressed. The more-games button goes straight to AdManager.
 */
using UnityEngine;

public class GamePlayClickHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void ResetPressed() {
		GameController.SharedController().ResetPressed();
	}
	
	public void ChangeCameraAngle() {
		GameController.SharedController().ChangeCamera();
	}
	
	public void RepairPressed() {
		GameController.SharedController().RepairCar();
	}
	
	public void PausePressed() {
		GameController.SharedController().PauseGame(true);
	}
	
	public void ResumePressed() {
		GameController.SharedController().PauseGame(false);
	}
	
	public void RestartPressed() {
		GameController.SharedController().RestartGame();
	}
	
	public void QuitPressed() {
		GameController.SharedController().QuitGame();
	}
	
	public void MoreGamesPressed() {
		AdManager.ShowInterstial (true);
	}
}
