/// <summary>
/// Game modes. The menu's Free Play, GameController's acrobatics run and ActionsController's
/// practice cycle are one mode, so the three names share one value.
/// </summary>
public static class Constants
{
	public enum GameType
	{
		kGameAcrobatics = 0,
		kGameFreePlay = kGameAcrobatics,
		kPractice = kGameAcrobatics,
		kGameBarrels = 1,
		kGameHelicopters = 2,
		kGamePlanes = 3,
		kGameScore = 4
	}
}
