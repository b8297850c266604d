using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's commands in this process, as a fresh launch with no saved progress.
/// </summary>
static class Play
{
	static Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid()));
	}

	public static void Fresh()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Relaunch();
		Controller.carNumber = 1;
		HeyzapAds.noFill = false;
	}

	/// <summary>
	/// Controller initialises again, as in a new process.
	/// </summary>
	public static void Relaunch()
	{
		typeof(Controller).GetField("isInitialized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
	}

	/// <summary>
	/// A fresh launch: the menu is loaded and started.
	/// </summary>
	public static string Launch(params string[] commands)
	{
		Fresh();
		return Run(commands, Commands.Start);
	}

	/// <summary>
	/// A fresh launch that starts a run with the menu's mode button, then runs the commands.
	/// </summary>
	public static string Mode(string mode, params string[] commands)
	{
		Launch("send MainMenu " + mode + "Pressed", "wait 0.3");
		return Run(commands);
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public static string Run(params string[] commands)
	{
		return Run(commands, null);
	}

	static string Run(string[] commands, Action first)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			if (first != null)
				first();
			foreach (string command in commands)
				Commands.Run(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// The text of the named label, or null when it is not showing.
	/// </summary>
	public static string Text(string name)
	{
		GameObject label = Host.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		return label ? label.GetComponent<Text>().text : null;
	}
}
