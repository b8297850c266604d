/*
 * Checks the static Controller rules for records, totals, money, alternating indexes and the
 * first-run grant, plus KTPlayerPrefs storage, by calling them directly rather than through scene
 * commands. xUnit builds a new instance for each test, so the constructor's Play.Fresh runs before
 * every test: it clears prefs, marks Controller as not initialised and sets carNumber back to 1.
 */
using Xunit;

public class RulesTests
{
	public RulesTests()
	{
		Play.Fresh();
	}

	[Fact]
	public void RecordsArePerCarAndTotalsAdd()
	{
		// Records are kept per car: car 5 reads its own jump of 90 and a drift of 0, while the
		// best jump of 120 still comes from car 2.
		Controller.carNumber = 2;
		Controller.UpdateRecordJump(120);
		Controller.UpdateRecordDrift(80);
		Controller.UpdateRecordSpeed(210);
		Controller.carNumber = 5;
		Controller.UpdateRecordJump(90);
		Assert.Equal(90, Controller.GetRecordJump());
		Assert.Equal(0, Controller.GetRecordDrift());
		Assert.Equal(120, Controller.GetBestJump());
		Assert.Equal(80, Controller.GetBestDrift());
		Assert.Equal(5, Controller.carNumber);

		// Totals add up across calls: 40 + 60 gives 100 and 1200 + 300 gives 1500.
		Controller.UpdateTotalJump(40);
		Controller.UpdateTotalJump(60);
		Controller.UpdateTotalDrift(15);
		Controller.UpdateTotalDistance(1200);
		Controller.UpdateTotalDistance(300);
		Assert.Equal(100, Controller.GetTotalJump());
		Assert.Equal(15, Controller.GetTotalDrift());
		Assert.Equal(1500, Controller.GetTotalDistance());
	}

	[Fact]
	public void MoneyIsEarnedIntoBothAndSpentDownToZero()
	{
		Controller.UpdateMoney(300);
		Controller.DeductMoney(100);
		Assert.Equal(200, Controller.GetAvailableMoney());
		// Taking 500 from 200 floors available money at 0, but total money keeps the 300 that was
		// earned.
		Controller.DeductMoney(500);
		Assert.Equal(0, Controller.GetAvailableMoney());
		Assert.Equal(300, Controller.GetTotalMoney());
	}

	[Fact]
	public void HitRecordsKeepOnlyHigherValues()
	{
		Controller.UpdateBarrelsHit(3);
		Controller.UpdateBarrelsHit(2);
		Controller.UpdateHelisHit(4);
		Controller.UpdatePlanesHit(1);
		Controller.UpdateScoreHit(900);
		Controller.UpdateScoreHit(400);
		Assert.Equal(3, Controller.GetBarrelsHitRecord());
		Assert.Equal(4, Controller.GetHelisHitRecord());
		Assert.Equal(1, Controller.GetPlanesHitRecord());
		Assert.Equal(900, Controller.GetScoreRecord());
	}

	[Fact]
	public void IndexesAlternateAndStartingPointsCycle()
	{
		// Each call moves the index on: music and repair clips alternate 0, 1, 0, and starting
		// points cycle 0, 1, 2 and back to 0.
		Assert.Equal(new[] { 0, 1, 0 }, new[] { Controller.GetBackgroundMusicIndex(), Controller.GetBackgroundMusicIndex(), Controller.GetBackgroundMusicIndex() });
		Assert.Equal(new[] { 0, 1, 0 }, new[] { Controller.GetRepairClipIndex(), Controller.GetRepairClipIndex(), Controller.GetRepairClipIndex() });
		Assert.Equal(new[] { 0, 1, 2, 0 }, new[] { Controller.GetStartingPoint(), Controller.GetStartingPoint(), Controller.GetStartingPoint(), Controller.GetStartingPoint() });
	}

	[Fact]
	public void FirstRunGrantIsPaidOnce()
	{
		Controller.Init();
		Assert.Equal(12000, Controller.GetAvailableMoney());
		Controller.DeductMoney(12000);
		// Relaunch clears isInitialized so that Init runs again, but the 12000 grant is not paid a
		// second time and money stays at 0.
		Play.Relaunch();
		Controller.Init();
		Assert.Equal(0, Controller.GetAvailableMoney());
	}

	[Fact]
	public void PrefsRoundTripIntsAndLongsAndReadZeroWithoutDollar()
	{
		KTPlayerPrefs.SetInt("a", -42);
		KTPlayerPrefs.SetLong("b", 1L << 40);
		Assert.Equal(-42, KTPlayerPrefs.GetInt("a"));
		Assert.Equal(1L << 40, KTPlayerPrefs.GetLong("b"));
		Assert.Equal(0, KTPlayerPrefs.GetInt("missing"));
		// A raw "17" stored under the hash-prefixed key must still read as 0 through
		// KTPlayerPrefs.
		UnityEngine.PlayerPrefs.SetString("c".GetHashCode() + "c", "17");
		Assert.Equal(0, KTPlayerPrefs.GetInt("c"));
	}
}
