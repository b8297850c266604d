// Stand-in for the Android local notification plug-in (the device is not rebuilt): keeps the
// pending notifications and prints each change.
using System;
using System.Collections.Generic;

public static class AndroidLocalNotification
{
	static readonly Dictionary<int, string> pending = new Dictionary<int, string>();

	public static void SendNotification(int id, long delay, string title, string message, bool sound, bool vibrate, bool lights)
	{
		pending[id] = title + ": " + message;
		Console.WriteLine("notification " + id + " in " + delay + " s, " + pending[id] + " (" + pending.Count + " pending)");
	}

	public static void CancelNotification(int id)
	{
		pending.Remove(id);
		Console.WriteLine("notification " + id + " cancelled (" + pending.Count + " pending)");
	}
}
