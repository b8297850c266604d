using UnityEngine;
using static Build;

/// <summary>
/// Builds GamePlayScene as its scene file would hold it.
/// </summary>
public static class GameScene
{
	public static void Build()
	{
		Make("Main Camera", null, true, "MainCamera").AddComponent<Camera>();
	}
}
