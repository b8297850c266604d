/*
 * Runs one gameplay session. Start sets up the audio sources, the UI labels and the objects for
 * the mode in Controller.gameType. In every mode except acrobatics, Update counts down a round
 * timer and ends the round at zero. Other scripts report jumps, flips, drifts, speed and distance
 * through the public methods, which turn them into cash, records and on-screen notices; a finished
 * jump or drift is paid out only in HideMessageLabel. A static instance from SharedController lets
 * buttons and scene objects reach it, and the light and pause events let listeners react. Stats
 * are saved through Controller only when the scene is restarted or quit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class GameController : MonoBehaviour {

	public delegate void LightsDelegate();
	public event LightsDelegate TurnOnLights;
	public event LightsDelegate TurnOffLights;
	
	public delegate void PauseDelegate();
	public event PauseDelegate GamePaused;
	public event PauseDelegate GameResumed;
	
	public Transform playerCameraCombo;
	public Player player;
	public GameObject pausePanel;
	public GameObject gameOverPanel;
	public GameObject explosionEffect;

	public GameObject normalObjects;
	public GameObject helis;
	public GameObject planes;
	public GameObject halfHelis;
	public GameObject halfPlanes;

	public Text msgLabel;
	public Text achLabel;
	public Text totalDistanceLabel;
	public Text speedLabel;
	public Text cashLabel;
	public Text bonusCashLabel;
	public Text adShowLabel;
	public Text heliLabel;
	public Text counterLabel;
	public Text recordLabel;
	public Text timeLabel;
	
	public Transform shadows;

	public AudioClip recordJumpClip;
	public AudioClip recordDriftClip;
	public AudioClip speedBonusClip;
	public AudioClip doubleSpeedBonusClip;
	public AudioClip bigJumpClip;
	public AudioClip helicopterHitClip;
	public AudioClip victoryClip;
	public AudioClip objectiveCompleteClip;

	public AudioClip[] repairClips;
	public AudioClip[] backgroundClips;
	
	/// <summary>
	/// Set by the first controller to run Awake and cleared in OnDestroy, so the next scene's
	/// controller can take its place.
	/// </summary>
	private static GameController sharedInstance;
	private float distance = 0f;
	private int earnedCash = -1;
	private bool isAccelerating;
	private bool isReversing;
	private bool isSteeringLeft;
	private bool isSteeringRight;
	private bool hasShownRecordJumpNotification;
	private bool hasShownRecordDriftNotification;
	private bool isPaused;

	private bool canAwardSpeedBonus;
	private bool canAwardDoubleSpeedBonus;
	private bool canAwardBigJumpBonus;
	private bool canAwardJumpBonus;
	private bool canCheckForJump;

	/// <summary>
	/// Makes the victory sound play at most once per session, the first time the hit count passes
	/// the record.
	/// </summary>
	private bool isVictorySoundPlayed = false;

	private int achLabelShowCount;
	private int totalEarnedCash;
	private int maxSpeed;
	private int totalJumpDistance;
	private int totalDriftDistance;
	private int lastJumpDistance;
	private int lastDriftDistance;
	private int adShowCounter;
	private int heliShowCounter;
	private int frontFlips = 0;
	private int backwardFlips = 0;

	private int hitsCount;
	private int recordValue;
	/// <summary>
	/// Round length in seconds; Start raises it to 150 for the helicopter and plane modes.
	/// </summary>
	private float time = 120f;
	/// <summary>
	/// Prefix for the counter label, chosen per mode in Start.
	/// </summary>
	private string hitsString = string.Empty;

	private AudioSource recordJumpSource;
	private AudioSource recordDriftSource;
	private AudioSource repairSource;
	private AudioSource speedBonusSource;
	private AudioSource doubleSpeedBonusSource;
	private AudioSource bigJumpSource;
	private AudioSource helicopterHitSource;
	private AudioSource victorySource;
	private AudioSource objectiveCompleteSource;
	
	private AudioSource backgroundMusic;
	
	public Player Player {
		get { return player; }
	}
	
	void Awake() {
		// Only the first instance registers; a later one leaves the existing reference alone.
		if (sharedInstance == null) {
						sharedInstance = this;
				}
	}
	
	// Use this for initialization
	void Start ()
	{
		// Init runs before gameType and the stored records are read below.
		Controller.Init ();
		// The explosion is moved onto the player and parented to it, then lifted to a local height
		// of 2.
		explosionEffect.transform.position = this.player.transform.position;
		explosionEffect.transform.parent = this.player.transform;
		explosionEffect.transform.localPosition = new Vector3(explosionEffect.transform.localPosition.x, 2f, explosionEffect.transform.localPosition.z);
		
		msgLabel.gameObject.SetActive(false);
		achLabel.gameObject.SetActive(false);
		hasShownRecordJumpNotification = false;
		hasShownRecordDriftNotification = false;
		canAwardSpeedBonus = true;
		canAwardDoubleSpeedBonus = true;
		canAwardBigJumpBonus = true;
		canAwardJumpBonus = true;
		achLabelShowCount = 0;
		
		recordJumpSource = GetAudioSource(recordJumpClip, 1f);
		recordDriftSource = GetAudioSource(recordDriftClip, 1f);
		// Starts with the first repair clip; RepairCar picks a clip for each use, so repairClips
		// must not be empty.
		repairSource = GetAudioSource(repairClips[0], 1f);
		
		bigJumpSource = GetAudioSource(bigJumpClip, 1f);
		speedBonusSource = GetAudioSource(speedBonusClip, 1f);
		doubleSpeedBonusSource = GetAudioSource(doubleSpeedBonusClip, 1f);
		helicopterHitSource = GetAudioSource(helicopterHitClip, 1f);
		
		victorySource = GetAudioSource(victoryClip, 1f);
		objectiveCompleteSource = GetAudioSource(objectiveCompleteClip, 0.5f);
		
		// The clip is only a placeholder; PlayBackgroundMusic picks the actual track at the end of
		// Start.
		backgroundMusic = GetAudioSource(backgroundClips[0], 0.3f);
		backgroundMusic.loop = true;
		
		bonusCashLabel.gameObject.SetActive(false);
		heliLabel.gameObject.SetActive(false);
		adShowLabel.gameObject.SetActive(false);
		
		totalEarnedCash = 0;
		distance = 0f;
		maxSpeed = 0;
		totalJumpDistance = 0;
		totalDriftDistance = 0;
		// -1 means no jump or drift is waiting to be paid out by HideMessageLabel.
		lastJumpDistance = -1;
		lastDriftDistance = -1;
		
		isPaused = false;
		
		UpdateMoney();

		// Each mode hides the objects it does not use and loads its own stored record for the
		// record label.
		switch (Controller.gameType) {
		case Constants.GameType.kGameAcrobatics:
		{
			counterLabel.gameObject.SetActive(false);
			recordLabel.gameObject.SetActive(false);
			timeLabel.gameObject.SetActive(false);
			normalObjects.SetActive(false);
		}
			break;	
		case Constants.GameType.kGameBarrels:
		{
			hitsString = "Barrels Hit: ";
			recordValue = Controller.GetBarrelsHitRecord();
			halfHelis.SetActive(false);
			halfPlanes.SetActive(false);
		}
			break;	
		case Constants.GameType.kGameHelicopters:
		{
			hitsString = "Helicopters Hit: ";
			recordValue = Controller.GetHelisHitRecord();
			planes.SetActive(false);
			time = 150f;
		}
			break;	
		case Constants.GameType.kGamePlanes:
		{
			hitsString = "Planes Hit: ";
			recordValue = Controller.GetPlanesHitRecord();
			helis.SetActive(false);
			time = 150f;
		}
			break;	
		case Constants.GameType.kGameScore:
		{
			hitsString = "Cash Earned: $";
			recordValue = Controller.GetScoreRecord();
			halfHelis.SetActive(false);
			halfPlanes.SetActive(false);
		}
			break;
	}
		
		if (Controller.gameType != Constants.GameType.kGameAcrobatics) {
				counterLabel.text = hitsString + hitsCount;
				recordLabel.text = "Max Hit: " + recordValue;
				if (Controller.gameType == Constants.GameType.kGameScore) {
						recordLabel.text = "Max Cash: $" + recordValue;
				}
		}

		player.GetComponent<VehicleDamage>().Repair();
		
		// canCheckForJump stays false for the first second, so UpdateJumpDistance ignores jumps
		// reported at spawn.
		Invoke ("ActivateJumpChecking", 1f);

		PlayBackgroundMusic();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			QuitGame();
		}
		
		if (Controller.gameType != Constants.GameType.kGameAcrobatics) {
			if (time > 0f) {
				time -= Time.deltaTime;
				// The cast applies to time before the division, so 125.7 seconds becomes 125 and
				// shows as 2:05.
				int mins = (int)time / 60;
				int secs = (int)time % 60;
				
				timeLabel.text = "Time: " + mins + ":" + secs.ToString("D2");
			}
			else {
				// Runs every frame once time reaches zero; ShowGameOver only acts the first time,
				// while the panel is still inactive.
				ShowGameOver ();
			}
		}
	}
	
	void OnDestroy() {
		// Drops pending Invoke calls so no timer fires into a destroyed scene.
		CancelInvoke();
		Destroy (sharedInstance);
		sharedInstance = null;
	}
	
	/// <summary>
	/// Part of the blink cycle started by ShowVehicleMessage: the label hides, then ShowHeliCounter
	/// shows it again 0.5 s later.
	/// </summary>
	void HideHeliLabel() {
		heliLabel.gameObject.SetActive(false);
		Invoke ("ShowHeliCounter", 0.5f);
	}
	
	void ShowHeliCounter() {
		heliLabel.gameObject.SetActive(true);
		heliShowCounter--;
		// With the counter starting at 4, the label comes back at 3, 2, 1 and 0, so it blinks four
		// more times; at -1 it stays hidden.
		if (heliShowCounter >= 0) {
			Invoke ("HideHeliLabel", 0.5f);
		}
		else {
			heliLabel.gameObject.SetActive(false);
		}
	}
	
	void ShowAdLabel() {
		adShowLabel.text = "Ad will be shown in\n" + adShowCounter + " seconds";
		if (!adShowLabel.gameObject.activeSelf) {
						adShowLabel.gameObject.SetActive (true);
				}
		Invoke ("DecreaseCounter", 1f);
	}
	
	/// <summary>
	/// CheckForAds sets the counter to 5, so the label counts 5 down to 1, one step per second, and
	/// the interstitial is shown when the counter reaches 0.
	/// </summary>
	void DecreaseCounter () {
		adShowCounter--;
		if (adShowCounter > 0) {
			ShowAdLabel();
		}
		else {
			AdManager.duringGamePlayAd = true;
			AdManager.ShowInterstial (false);
			adShowLabel.gameObject.SetActive(false);	
		}
	}
	
	void ShowRecordJumpNotification() {
		ShowAchNotification("Record Jump", recordJumpSource);
	}
	
	void ActivateJumpChecking() {
		canCheckForJump = true;
	}
	
	/// <summary>
	/// Toggles the achievement label every 0.25 s. ShowAchNotification first shows it and then
	/// starts this with false, so it hides, shows, hides, shows, and on the fifth step it is hidden
	/// and the count resets.
	/// </summary>
	IEnumerator ShowLabel(bool show) {
		yield return new WaitForSeconds(0.25f);
		achLabel.gameObject.SetActive(show);
		achLabelShowCount++;
		if (achLabelShowCount >= 5) {
			achLabelShowCount = 0;
			achLabel.gameObject.SetActive(false);
		}
		else {
			CallLabelAgain(!show);
		}
	}
	
	void CallLabelAgain(bool show) {
		StartCoroutine(ShowLabel(show));
	}
	
	void ShowRecordDriftNotification() {
		ShowAchNotification("Record Drift", recordDriftSource);
	}
	
	void ShowAchNotification(string text, AudioSource source) {
		achLabel.text = text;
		achLabel.gameObject.SetActive(true);
		source.Play();
		StartCoroutine(ShowLabel(false));
	}
	
	void HideBonusCash() {
		bonusCashLabel.gameObject.SetActive(false);
	}
	
	void AwardSpeedBonus() {
		AddEarnedCash(100, "Speed Bonus");
		speedBonusSource.Play();
	}
	
	void AwardDoubleSpeedBonus() {
		AddEarnedCash(200, "Double Speed Bonus");
		doubleSpeedBonusSource.Play();
	}
	
	void UpdateStats() {
		int prevSpeed = Controller.GetRecordSpeed();
		 // The stored top speed is overwritten only when this session beat it.
		 if (maxSpeed > prevSpeed) {
			Controller.UpdateRecordSpeed(maxSpeed);
		}
		
		// Distance is kept in kilometres and saved as whole metres, so 2.35 becomes 2350.
		int totalDistance = (int)(distance * 1000f);
		Controller.UpdateTotalDistance(totalDistance);
		Controller.UpdateTotalJump(totalJumpDistance);
		Controller.UpdateTotalDrift (totalDriftDistance);
		Controller.UpdateMoney(totalEarnedCash);
		
		// Acrobatics has no hit counter, so nothing mode-specific is saved for it.
		switch (Controller.gameType) {
		case Constants.GameType.kGameBarrels:
			Controller.UpdateBarrelsHit(hitsCount);
			break;
		case Constants.GameType.kGameHelicopters:
			Controller.UpdateHelisHit(hitsCount);
			break;
		case Constants.GameType.kGamePlanes:
			Controller.UpdatePlanesHit(hitsCount);
			break;
		case Constants.GameType.kGameScore:
			Controller.UpdateScoreHit(hitsCount);
			break;	
		default:
			break;
		}
	}
	
	void ShowGameOver() {
		// The panel's active state doubles as a guard, so the ad, the event and disabling input
		// happen once per round. Time.timeScale is left unchanged.
		if (!gameOverPanel.activeSelf) {
			gameOverPanel.SetActive(true);
			AdManager.ShowInterstial (false);
			if (GamePaused != null)
				GamePaused();
			player.GetComponent<MobileInputGet>().enabled = false;
		}
	}
	
	void PlayBackgroundMusic() {
		int clipIndex = Controller.GetBackgroundMusicIndex();
		// The index from Controller must lie within backgroundClips.
		backgroundMusic.clip = backgroundClips[clipIndex];
		backgroundMusic.Play();
	}
	
	AudioSource GetAudioSource(AudioClip clip, float volume = 1f) {
		// Every source is added to the main camera's GameObject, so Camera.main must exist when
		// Start runs.
		AudioSource source = Camera.main.gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.rolloffMode = AudioRolloffMode.Linear;
		source.volume = volume;
		source.playOnAwake = false;
		source.loop = false;
		
		return source;
	}
	
	public static GameController SharedController() {
		return sharedInstance;
	}
	
	public void ResetPressed() {
		if (isPaused)
			return;
		player.GetComponent<VehicleDebug>().ResetVehicleRotation();
	}
	
	/*
	 * JUMP COUNTER*/
	
	public void UpdateJumpDistance(string jumpString, int jumpDistance) {
		// Jumps are ignored until ActivateJumpChecking runs, one second after Start.
		if (!canCheckForJump) return;
		if (!msgLabel.gameObject.activeSelf) {
				msgLabel.gameObject.SetActive (true);
		}
		msgLabel.text = jumpString;
		
		// Kept so HideMessageLabel can pay for this jump when the message is hidden.
		lastJumpDistance = jumpDistance;
		
		int prevRecord = Controller.GetRecordJump();
		// The record is saved every time it is beaten, but the notification plays only once until
		// ResetJumpNotification clears the flag.
		if (jumpDistance > prevRecord) {
			Controller.UpdateRecordJump(jumpDistance);
			if (!hasShownRecordJumpNotification) {
				// Restarts the blink count so the notification gets its full cycle.
				achLabelShowCount = 0;
				hasShownRecordJumpNotification = true;
				ShowRecordJumpNotification();
			}
		}
		
		// Both bonuses can fire on one jump: 160 pays 100 and then 50. Each stays locked until
		// HideMessageLabel re-arms it.
		if (jumpDistance >= 150 && canAwardBigJumpBonus) {
			canAwardBigJumpBonus = false;
			AddEarnedCash(100, "Big Jump Bonus");
			bigJumpSource.Play();
		}
		
		if (jumpDistance >= 100 && canAwardJumpBonus) {
			canAwardJumpBonus = false;
			AddEarnedCash(50, "Jump Bonus");
			bigJumpSource.Play();
		}
	}
	
	public void ShowFlipMessage(string flipString, int flips) {
		// Flip text is appended under the jump text already on the label.
		msgLabel.text = msgLabel.text + "\n" + flipString;
		// The direction comes from the wording of the string, and the latest count replaces the
		// stored one rather than adding to it.
		if (flipString.Contains("Front")) {
			frontFlips = flips;
		}
		else if (flipString.Contains("Back")) {
			backwardFlips = flips;
		}
	}
	
	/// <summary>
	/// Unlike jumps, drifts are not held back during the first second.
	/// </summary>
	public void ShowDriftMessage(string driftString, int driftDistance) {
		if (!msgLabel.gameObject.activeSelf) {
				msgLabel.gameObject.SetActive (true);
		}
		
		msgLabel.text = driftString;
		
		lastDriftDistance = driftDistance;
		
		int prevRecord = Controller.GetRecordDrift();
		if (prevRecord < driftDistance) {
			Controller.UpdateRecordDrift(driftDistance);
			if (!hasShownRecordDriftNotification) {
				hasShownRecordDriftNotification = true;
				ShowRecordDriftNotification();
			}
		}
	}
	
	public void HideMessageLabel() {
		// Payout happens only if the message was showing, so repeated calls pay once.
		if (msgLabel.gameObject.activeSelf) {
			msgLabel.gameObject.SetActive(false);
			
			if (lastJumpDistance != -1) {
				totalJumpDistance += lastJumpDistance;
				// Integer division drops the remainder: a 137 jump gives 13 * 4 = 52.
				int bonus = lastJumpDistance/10 * 4;
				int flipBonus = 0;
				// Only the highest matching tier counts, taken from either direction; with 2 front
				// flips a 137 jump pays 52 + 100 = 152.
				if (frontFlips >= 5 || backwardFlips >= 5) {
					flipBonus = 1000;
				}
				else if (frontFlips == 4 || backwardFlips == 4) {
					flipBonus = 400;
				}
				else if (frontFlips == 3 || backwardFlips == 3) {
					flipBonus = 200;
				}
				else if (frontFlips == 2 || backwardFlips == 2) {
					flipBonus = 100;
				}
				else if (frontFlips == 1 || backwardFlips == 1) {
					flipBonus = 50;
				}
				
				frontFlips = 0;
				backwardFlips = 0;
				AddEarnedCash(bonus + flipBonus);
				lastJumpDistance = -1;
			}
			
			if (lastDriftDistance != -1) {
				totalDriftDistance += lastDriftDistance;
				// Rounds down to a multiple of 10, so a drift of 87 pays 80.
				AddEarnedCash(lastDriftDistance/10 * 10);
				lastDriftDistance = -1;
			}
			
			canAwardBigJumpBonus = true;
			canAwardJumpBonus = true;
		}
	}
	
	public void ResetJumpNotification() {
		hasShownRecordJumpNotification = false;
	}
	
	public void ResetDriftNotification() {
		hasShownRecordDriftNotification = false;
	}
	
	/*
	 * END
	 * */
	
	public void AddEarnedCash(int val, string desc = "") {
		// Zero or negative amounts are ignored entirely. In score mode every cash award also adds
		// to the hit counter.
		if (val > 0) {
			totalEarnedCash += val;
			UpdateMoney();
			UpdateBonusCash(val, desc);
			if (Controller.gameType == Constants.GameType.kGameScore) {
				IncreaseScore(val);
			}
		}
	}
	
	public void LightsOn() {
		print ("lightsOn");
		if (TurnOnLights != null) {
			TurnOnLights();
		}
		
		player.TurnOnLights();
	}
	
	public void LightsOff() {
		print ("lights off");
		if (TurnOffLights != null) {
			TurnOffLights();
		}
		
		player.TurnOffLights();
	}
	
	public void RepairCar() {
		if (isPaused)
			return;
		player.GetComponent<VehicleDamage>().Repair();
		// Controller chooses which repair clip to play, and its index must lie within repairClips.
		repairSource.clip = repairClips[Controller.GetRepairClipIndex()];
		repairSource.Play();
	}
	
	public void ChangeCamera() {
		if (isPaused)
			return;
	}
	
	public void PauseGame (bool pause) {
		if (pause) {
			// The exact timeScale checks make a repeated pause or resume request do nothing, so
			// the events fire once per change.
			if (Time.timeScale == 1f) {
				Time.timeScale = 0f;
				isPaused = true;
				pausePanel.SetActive(true);
				player.MuteEngineSound(true);
				if (GamePaused != null)
					GamePaused();
				backgroundMusic.mute = true;
			}
		}
		else {
			if (Time.timeScale == 0f) {
				Time.timeScale = 1f;
				isPaused = false;
				pausePanel.SetActive(false);
				player.MuteEngineSound(false);
				if (GameResumed != null)
					GameResumed();	
				backgroundMusic.mute = false;
			}
		}
	}
	
	public void RestartGame() {
		UpdateStats();
		// Pausing sets timeScale to 0, which would otherwise carry over into the reloaded scene.
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevelName);
	}
	
	public void QuitGame() {
		UpdateStats();
		Time.timeScale = 1f;
		// Stats are saved first, and time is restored before leaving for the menu scene.
		Resources.UnloadUnusedAssets();
		Application.LoadLevel ("MainMenuScene");
	}
	
	public void UpdateMoney() {
		cashLabel.text = "$ " + totalEarnedCash;
	}
	
	public void UpdateDistance(float val) {
		// The incoming value is divided by 1000 to give the kilometres shown, so 250 adds 0.25.
		distance += val/1000f;
		totalDistanceLabel.text = distance.ToString("F1") + " km";
	}
	
	public void UpdateSpeed(int val) {
		speedLabel.text = val + " km/h";
		
		if (val > maxSpeed) {
			maxSpeed = val;
		}
		
		// Because of the else, a first reading of 260 pays only the speed bonus; the double bonus
		// is paid on a later reading of 250 or more.
		if (val >= 180 && canAwardSpeedBonus) {
			canAwardSpeedBonus = false;
			AwardSpeedBonus();	
		}
		
		else if (val >= 250 && canAwardDoubleSpeedBonus) {
			canAwardDoubleSpeedBonus = false;
			AwardDoubleSpeedBonus();
		}
		
		// Both bonuses re-arm only after the speed drops below 150, so hovering near 180 does not
		// pay again.
		if (val < 150 && !canAwardSpeedBonus) {
			canAwardSpeedBonus = true;
		}
		
		if (val < 150 && !canAwardDoubleSpeedBonus) {
			canAwardDoubleSpeedBonus = true;
		}
			
	}
	
	public void UpdateBonusCash(int val, string desc) {
		bonusCashLabel.text = "+$ " + val;
		if (!desc.Equals(string.Empty)) {
			bonusCashLabel.text += "\n" + desc;
		}
		bonusCashLabel.gameObject.SetActive(true);
		// Cancelling and rescheduling keeps the label visible for one second after the latest
		// bonus.
		CancelInvoke ("HideBonusCash");
		Invoke ("HideBonusCash", 1f);
	}

	public void ShowExplosion() {
		// An effect still active from an earlier hit is switched off before AutoDestruct.Activate
		// is called.
		if (explosionEffect.activeSelf) {
						explosionEffect.SetActive (false);
				}
		explosionEffect.GetComponent<AutoDestruct>().Activate();
	}
	
	public void PlayHelicopterHitSound() {
		helicopterHitSource.Play();
	}
	
	public void ShowVehicleMessage(string msg) {
		heliLabel.text = msg;
		heliLabel.gameObject.SetActive(true);
		heliShowCounter = 4;
		// Cancelling both pending steps makes a new message restart the blink cycle from a count
		// of 4.
		CancelInvoke ("HideHeliLabel");
		CancelInvoke ("ShowHeliCounter");
		Invoke ("HideHeliLabel", 0.5f);
	}
	
	public void PlayVictorySound() {
		victorySource.Play();
	}
	
	public void PlayObjectiveCompleteSound() {
		objectiveCompleteSource.Play();
	}
	
	public void IncreaseScore(int val = 1) {
		hitsCount += val;
		counterLabel.text = hitsString + hitsCount;
		PlayObjectiveCompleteSound();
		// The record label follows the live count once it passes the stored record; the count is
		// saved only through UpdateStats.
		if (hitsCount > recordValue) {
			if (!isVictorySoundPlayed) {
				isVictorySoundPlayed = true;
				PlayVictorySound();
			}
			recordValue = hitsCount;
			recordLabel.text = "Max Hit: " + recordValue;
			if (Controller.gameType == Constants.GameType.kGameScore) {
				recordLabel.text = "Max Cash: $" + recordValue;
			}
		}
	}
	
	public bool CheckForAds() {
		if (AdManager.IsInterstitialAvailable()) {
			// Returns true only when an interstitial is available and the five-second countdown
			// has started.
			adShowCounter = 5;
			ShowAdLabel();
			return true;
		}
		return false;
	}
}
