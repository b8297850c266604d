/*
 * Pays an idle-time cash reward and keeps Android local notifications in step with it. On Awake
 * and on regaining focus it compares the current Unix time with the stored timestamp and pays the
 * largest tier reached. A payout restarts the clock and reschedules notifications 1 to 5.
 */
using UnityEngine;

public class NotificationsController : MonoBehaviour 
{
	private static NotificationsController sharedInstance;
	
	void Awake()
	{
		DontDestroyOnLoad (gameObject);
		if (sharedInstance == null)
		{
			sharedInstance = this;
		}
		
		CheckForReward ();
	}
	
	void Start ()
	{
	}
	
	void OnDestroy() 
	{
		Destroy (sharedInstance);
	}
	
	void OnApplicationFocus(bool focusStatus) 
	{
		if (focusStatus) 
		{
			CheckForReward ();
		}
	}
	
	void CheckForReward()
	{
		long lastTimeStamp = Controller.GetLastTime ();
		System.DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		long currentTimeStamp = (long)(System.DateTime.UtcNow - epochStart).TotalSeconds;
		
		// A stored time of zero or less counts as a first run: the clock starts now and nothing is
		// paid.
		if (lastTimeStamp <= 0)
		{
			UpdateTimeAndScheduleNotifications(currentTimeStamp);
		}
		else
		{
			long diffTime = currentTimeStamp - lastTimeStamp;
			
			bool hasReward = true;
			int rewardToAdd = 0;
			// Tiers are tested from largest down, so only the highest tier reached pays. Below
			// hours2Time nothing is paid and the old timestamp is kept, so elapsed time keeps
			// adding up toward a tier.
			if (diffTime >= Controller.hours48Time) 
			{
				rewardToAdd = Controller.hours48Reward;
				print ("48 hour reward");
			} 
			else if (diffTime >= Controller.hours24Time) 
			{
				rewardToAdd = Controller.hours24Reward;
				print ("24 hour reward");
			} 
			else if (diffTime >= Controller.hours12Time) 
			{
				rewardToAdd = Controller.hours12Reward;
				print ("12 hour reward");
			} 
			else if (diffTime >= Controller.hours6Time) 
			{
				rewardToAdd = Controller.hours6Reward;
				print ("6 hour reward");
			}
			else if (diffTime >= Controller.hours2Time) 
			{
				rewardToAdd = Controller.hours2Reward;
				print ("2 hour reward");
			} 
			else 
			{
				hasReward = false;
			}
			
			// When no tier was reached rewardToAdd is still 0, so this adds nothing.
			Controller.UpdateMoney (rewardToAdd);
			
			if (hasReward) 
			{
				UpdateTimeAndScheduleNotifications(currentTimeStamp);
				// Refreshes the car selection cash display only if that object exists in the
				// current scene.
				if (GameObject.FindGameObjectWithTag("CarSelectionObj"))
				{
					GameObject.FindGameObjectWithTag("CarSelectionObj").GetComponent<CarSelection>().UpdateCash();
				}
			}
		}
	}
	
	void UpdateTimeAndScheduleNotifications(long currentTime)
	{
		Controller.SetTime (currentTime);
		RemoveLocalNotifications ();

		AddNotification(Controller.hours2Time, "$4000 Bonus Cash", 1);
		AddNotification(Controller.hours6Time, "$4000 Bonus Cash", 2);
		AddNotification(Controller.hours12Time, "$4000 Bonus Cash", 3);
		AddNotification(Controller.hours24Time, "$4000 Bonus Cash", 4);
		AddNotification(Controller.hours48Time, "$4000 Bonus Cash", 5);
	}
	
	void RemoveLocalNotifications()
	{
		// Only ids Controller records as scheduled are cancelled and then marked unscheduled.
		for (int i = 1; i <= 5; i++) 
		{
			if(Controller.IsNotificationScheduled(i))
			{
				AndroidLocalNotification.CancelNotification (i);
				Controller.NotificationUnScheduled(i);
			}
		}
	}
	
	void AddNotification(int time, string message, int id)
	{
		AndroidLocalNotification.SendNotification(id, time, "Jumpy", message, true, true, true);
		Controller.NotificationScheduled(id);
	}

	public static NotificationsController SharedController()
	{
		return sharedInstance;
	}
}
