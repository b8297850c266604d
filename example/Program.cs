// The host's part, as the engine would play it: builds the two scenes in code, runs the frame loop
// and turns the commands typed on standard input into touches, keys and contacts.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Commands.Start();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				Commands.Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}
}
