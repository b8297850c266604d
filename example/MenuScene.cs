using UnityEngine;
using static Build;

/// <summary>
/// Builds MainMenuScene as its scene file would hold it.
/// </summary>
public static class MenuScene
{
	public static void Build()
	{
		Make("MainMenu");
	}
}
