/*
 * Keeps the game's saved progress and settings as static members, reading and writing each value
 * through KTPlayerPrefs under fixed key strings. Per-car values such as records, loot, rockets and
 * unlocks build their key by appending the static carNumber, so a caller sets carNumber before
 * calling them. Totals, money and hit records use one shared key for all cars. Init runs once per
 * process, starting AdManager and then the first-run cash grant. Several getters also advance a
 * stored counter, so each read changes what the next read returns.
 */
using System.Xml.Serialization;
using UnityEngine;

public static class Controller
{
    public static bool canPlayStartingAd = false;
    /// <summary>
    /// Selects which car's values the per-car methods use: it is appended to their keys, so car 3
    /// reads and writes keys ending in "3".
    /// </summary>
    public static int carNumber = 1;
    public static bool isProVersion = false;
    public static bool isAmazon = false;
    private static bool isInitialized = false;

    public static string appleId = "0000000000";
    public static string googlePackageName = "com.example.app";
    public static string amazonPackageName = "com.example.app.amazon";
    
    public static int hours2Reward = 4000;
    public static int hours6Reward = 4000;
    public static int hours12Reward = 4000;
    public static int hours24Reward = 4000;
    public static int hours48Reward = 4000;

    /// <summary>
    /// Durations in seconds, computed in float and cast to int: the 2-hour value is 60*60*2.0 =
    /// 7200.
    /// </summary>
    public static int hours2Time = (int) (60*60*2.0f);
    public static int hours6Time = (int) (60*60*6.0f);
    public static int hours12Time = (int) (60*60*12.0f);
    public static int hours24Time = (int) (60*60*24.0f);
    public static int hours48Time = (int) (60*60*48.0f);

    public static Constants.GameType gameType = Constants.GameType.kGamePlanes;

    public enum UnlockType
    {
        kUnlocked = 0,
        kTotalDistance = 1,
        kTotalJump = 2,
        kTotalDrift = 3,
        kCash = 4
    }

    //keys
    private static string firstRunKey = "FKSdlaskdl";
	/// <summary>
	/// Key names for the saved values; renaming one leaves anything saved under the old name
	/// unread.
	/// </summary>
	private static string recordJumpKey = "RJlkdasklasdkla";
	private static string recordDriftKey = "DLKldsakdlaskd";
	private static string repairClipKey = "rcasldlsa;d;l";
	private static string totalMoneyKey = "TMslkdaslkaslk";
	private static string availableMoneyKey = "AMLKSldaskdalsk";
	private static string recordSpeedKey = "TSDKls[pw[2";
	private static string totalDistanceKey = "TDKldkladka23";
	private static string totalJumpKey = "TksldsaldkaeoJK";
	private static string totalDriftKey = "TDAslkaflaklaskdDK";
	private static string lootKey = "LKRKZKILYAlkadlkasd";
	private static string rocketKey = "RKdslpoasdp";
	private static string carUnlockKey = "CUKlkas2po";
	private static string localNotificationsKey = "LNKsadlwadkqwlkdll";
	private static string startingPointKey = "SDLSLdlPOlsdkalskkl";
	private static string lastTimeKey = "LTKLDKSLKSlksadoas09i";
	private static string barrelsKey = "BKLSdsdlas;ld";
	private static string helisKey = "HKLKLSdsdlas;ld";
	private static string planesKey = "pKLsldk;ld";
	private static string scoreKey = "sKsdlsalk;ld";
	private static string backgroundMusicKey = "BKMasldkaslkd";
	
	/// <summary>
	/// Guarded by isInitialized, so repeated calls do nothing; the flag is set before
	/// CheckForFirstRun runs.
	/// </summary>
	public static void Init()
	{ 
		if (isInitialized == false)
		{
			AdManager.Init();
			isInitialized = true;

            CheckForFirstRun();
		}
	}

    /// <summary>
    /// Returns the stored index and stores the other one for the next call, so successive calls
    /// alternate 0, 1, 0. Any stored non-zero value is returned as it is and followed by 0.
    /// </summary>
    public static int GetBackgroundMusicIndex()
    {
        int ret = GetValue(backgroundMusicKey);

        int nextVal = 0;

        if (ret == 0)
        {
            nextVal = 1;
        }
        else 
        {
            nextVal = 0;
        }

        SetValue(backgroundMusicKey, nextVal);

        return ret;
    }


	/// <summary>
	/// Cycles 0, 1, 2, 0: returns the current point and stores the next one, wrapping after 2, so a
	/// stored 2 returns 2 and stores 0.
	/// </summary>
	public static int GetStartingPoint()
	{
		int val = GetValue(startingPointKey);
		
		int nextVal = val;
		
		++nextVal;
		if (nextVal > 2)
		{
			nextVal = 0;
		}

		SetValue(startingPointKey, nextVal);

		return val;
	}
	
	/// <summary>
	/// The key joins car, loot id and value with separators. Any non-zero stored value counts as collected.
	/// </summary>
	public static bool IsLootCollected(int lootId, int lootVal)
	{
		// For car 2, loot 5 and value 100, the key ends in "2_5_100", so each car keeps its own
		// collected set.
		int val = GetValue(lootKey + carNumber + "_" + lootId + "_" + lootVal);
		
		if (val == 0)
		{
			return false;
		}

		return true;
	}
	
	public static void CollectLoot(int lootId, int lootVal)
	{
		// Any non-zero marker works here, since IsLootCollected tests only for zero.
		SetValue(lootKey + carNumber + "_" + lootId + "_" + lootVal, 1241);
	}


	/// <summary>
	/// Uses the same per-car key scheme as loot, without the value part; HitRocket stores the
	/// marker that makes this return true.
	/// </summary>
	public static bool IsRocketHit(int rocketId)
	{
        int val = GetValue(rocketKey + carNumber + "_" + rocketId);
		
		if (val == 0)
		{
			return false;
		}
		
		return true;
	}
	
	public static void HitRocket(int rocketId)
	{
        SetValue(rocketKey + carNumber + "_" + rocketId, 1241);
	}


	/// <summary>
	/// Unlocks only the car in carNumber; IsCarUnlocked checks the same key for non-zero.
	/// </summary>
	public static void UnlockCar()
	{
        SetValue(carUnlockKey + carNumber, 141);
	}
	
	public static bool IsCarUnlocked()
	{
        int val = GetValue(carUnlockKey + carNumber);
		
		if (val == 0)
		{
            return false;
		}
		
		return true;
	}

	/// <summary>
	/// Alternates like GetBackgroundMusicIndex: returns the stored clip index and stores the other
	/// one for the next call.
	/// </summary>
	public static int GetRepairClipIndex()
	{
		int val = GetValue(repairClipKey);
		
		int nextVal = 0;
		
		if (val == 0)
		{
			nextVal = 1;
		}
		else 
		{
			nextVal = 0;
		}

		SetValue(repairClipKey, nextVal);
		
		return val;
	}

	/// <summary>
	/// Stores val for the current car even when it is lower than the saved record, unlike the
	/// hit-record updaters below, which keep only larger values.
	/// </summary>
	public static void UpdateRecordJump(int val)
	{
        SetValue(recordJumpKey + carNumber, val);
	}

	/// <summary>
	/// Adds val to one total shared by all cars, so a negative val lowers it.
	/// </summary>
	public static void UpdateTotalJump(int val)
	{
		int oldVal = GetTotalJump();
		
		int newVal = val + oldVal;

		SetValue(totalJumpKey, newVal);
	}
	
	public static void UpdateRecordDrift(int val)
	{
        SetValue(recordDriftKey + carNumber, val);
	}

	public static void UpdateTotalDrift(int val)
	{
		int oldVal = GetTotalDrift();
		
		int newVal = val + oldVal;
		
		SetValue(totalDriftKey, newVal);
	}
	
	
	public static void UpdateRecordSpeed(int val)
	{
        SetValue(recordSpeedKey + carNumber, val);
	}
	
	public static void UpdateTotalDistance(int val)
	{
		int oldVal = GetTotalDistance();
		
		int newVal = val + oldVal;
		
		SetValue(totalDistanceKey, newVal);
	}

	public static int GetRecordJump()
	{
        return GetValue(recordJumpKey + carNumber);
	}
	
	public static int GetRecordDrift()
	{
        return GetValue(recordDriftKey + carNumber);
	}
	
	public static int GetRecordSpeed()
	{
		return GetValue(recordSpeedKey + carNumber);
	}

	/// <summary>
	/// Scans cars 1 to 20 by switching carNumber for each, then restores it so the caller's car is
	/// unchanged. It returns 0 when no car has a positive record.
	/// </summary>
	public static int GetBestJump()
    {
        int bestJump = 0;
        int carNumSave = carNumber;

        for (int i = 1; i <= 20; i++)
        {
            carNumber = i;
            int curr = Controller.GetRecordJump();
            if (curr > bestJump)
            {
                bestJump = curr;
            }
        }
        carNumber = carNumSave;
        return bestJump;
	}
	
	public static int GetBestDrift()
	{
        int bestDrift = 0;
        int carNumSave = carNumber;
        
        for (int i = 1; i <= 20; i++)
        {
            carNumber = i;
            int curr = Controller.GetRecordDrift();
            if (curr > bestDrift)
            {
                bestDrift = curr;
            }
        }
        carNumber = carNumSave;
        return bestDrift;
	}
	
	public static int GetTotalJump()
	{
		return GetValue(totalJumpKey);
	}
	
	public static int GetTotalDrift()
	{
		return GetValue(totalDriftKey);
	}
	
	public static int GetTotalDistance()
	{
		return GetValue(totalDistanceKey);
	}
	
	/// <summary>
	/// Credits both the lifetime total and the spendable balance. DeductMoney changes only the
	/// balance.
	/// </summary>
	public static void UpdateMoney(int val)
	{
		SetValue(totalMoneyKey, GetTotalMoney() + val);
		SetValue(availableMoneyKey, GetAvailableMoney() + val);
	}

	/// <summary>
	/// Clamps at zero: with 300 available, deducting 500 stores 0 rather than -200.
	/// </summary>
	public static void DeductMoney(int val)
	{
		int oldVal = GetAvailableMoney();
		
		oldVal -= val;
		
		if (oldVal < 0)
		{
			oldVal = 0;
		}
		
		SetValue(availableMoneyKey, oldVal);
	}
	
	
	
	public static int GetAvailableMoney()
	{
		return GetValue(availableMoneyKey);
	}
	
	public static int GetTotalMoney()
	{
		return GetValue(totalMoneyKey);
	}


	/// <summary>
	/// Writes KTPlayerPrefs directly, with 1 for scheduled and 0 for not. IsNotificationScheduled
	/// treats any non-zero value as scheduled.
	/// </summary>
	public static void NotificationScheduled(int notId)
	{
		KTPlayerPrefs.SetInt(localNotificationsKey + notId, 1);	
	}
	
	public static void NotificationUnScheduled(int notId)
	{
		KTPlayerPrefs.SetInt(localNotificationsKey + notId, 0);	
	} 
	
	public static bool IsNotificationScheduled(int notId)
	{
        int ret = KTPlayerPrefs.GetInt(localNotificationsKey + notId);
		
		if (ret == 0)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Stores a long under its own key for GetLastTime to read back; the caller decides what the
	/// value measures.
	/// </summary>
	public static void SetTime(long time)
	{
		KTPlayerPrefs.SetLong(lastTimeKey, time);	
	}

	public static long GetLastTime()
	{
		return KTPlayerPrefs.GetLong(lastTimeKey);
    }

    /// <summary>
    /// A stored 0 under firstRunKey counts as a first run. It grants 12000 through UpdateMoney, so
    /// the total and the available money both rise, then stores a non-zero marker so later launches
    /// skip the grant.
    /// </summary>
    private static void CheckForFirstRun()
    {
        if (GetValue(firstRunKey) == 0)
        {
            // first run
            UpdateMoney(12000);

            // no more first runs!
            SetValue(firstRunKey, 12);
        }
    }

	/// <summary>
	/// Keeps only the highest count: with 7 stored, 5 is ignored and 9 replaces it. These keys are
	/// shared by all cars.
	/// </summary>
	public static void UpdateBarrelsHit(int val)
	{
		int oldVal = GetBarrelsHitRecord();

		if (val > oldVal)
		{
			SetValue(barrelsKey, val);
		}
	}

	public static int GetBarrelsHitRecord()
	{
		return GetValue(barrelsKey);
	} 
	
	
	public static void UpdateHelisHit(int val)
	{
        int oldVal = GetHelisHitRecord();
		
		if (val > oldVal)
		{
			SetValue(helisKey, val);
		}
	}
	
	public static int GetHelisHitRecord()
	{
		return GetValue(helisKey);
	} 
	
	public static void UpdatePlanesHit(int val)
	{
		int oldVal = GetPlanesHitRecord();
		
		if (val > oldVal)
		{
			SetValue(planesKey, val);
		}
	}

    public static int GetPlanesHitRecord()
	{
		return GetValue(planesKey);
    }

    /// <summary>
    /// Follows the same keep-the-maximum rule as the hit records.
    /// </summary>
    public static void UpdateScoreHit(int val)
    {
        int oldVal = GetScoreRecord();

        if (val > oldVal)
        {
            SetValue(scoreKey, val);
        }
    }

    public static int GetScoreRecord()
    {
        return GetValue(scoreKey);
    } 
	
	
	/// <summary>
	/// All int values pass through these two helpers, and nothing is cached here, so each read goes
	/// to KTPlayerPrefs.
	/// </summary>
	private static void SetValue(string key, int val)
	{
		KTPlayerPrefs.SetInt(key, val);
	}
	
	private static int GetValue(string key)
	{
		return KTPlayerPrefs.GetInt(key);
	}
}
