/*
 * Each mode button stores the chosen game type in the static Controller.gameType and calls
 * StartGame. StartGame plays a click and swaps the buttons for the loading group. After 0.2
 * seconds it unloads unused assets and starts an async load of the gameplay scene. Escape quits.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour 
{
	public GameObject buttons;
	public GameObject loadingGroup;
	public AudioSource buttonClick;

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit ();
		}
	}

	public void BarrelsPressed()
	{
		Controller.gameType = Constants.GameType.kGameBarrels;
		StartGame ();
	}

	public void HelicoptersPressed()
	{
		Controller.gameType = Constants.GameType.kGameHelicopters;
		StartGame ();
	}

	public void PlanesPressed()
	{
		Controller.gameType = Constants.GameType.kGamePlanes;
		StartGame ();
	}

	public void ScorePressed()
	{
		Controller.gameType = Constants.GameType.kGameScore;
		StartGame ();
	}

	public void FreePlayPressed()
	{
		Controller.gameType = Constants.GameType.kGameFreePlay;
		StartGame ();
	}
	
	void StartGame()
	{
		buttonClick.Play ();
		buttons.SetActive (false);
		loadingGroup.SetActive (true);
		// The delay lets the click and loading group appear before loading begins. The string must
		// match the ChangeScene method name.
		Invoke ("ChangeScene", 0.2f);
	}

	void ChangeScene()
	{
		Resources.UnloadUnusedAssets ();
		Application.LoadLevelAsync ("GamePlayScene");
	}
}
