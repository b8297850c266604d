/*
 * Turns one typed line into what a player and the physics engine would give the scripts: a run of
 * frames, a message, a key press, a swipe, a car speed, or trigger and collision messages sent by
 * hand. Start pairs each scene name with its builder, asks for the menu and steps two frames
 * before any command runs. Run splits the line on whitespace and switches on its first word. Most
 * cases reach objects through Find, which also sees inactive ones, while send looks only among
 * active objects. A bad command, a missing word or a bad number throws, with the reason in the
 * message.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example's commands, one a line: what a player's touches and keys and the physics engine's
/// contacts would give the scripts.
/// </summary>
public static class Commands
{
	public static void Start()
	{
		Host.RegisterScene("MainMenuScene", MenuScene.Build);
		Host.RegisterScene("GamePlayScene", GameScene.Build);
		// LoadLevel only records the pending scene, so the menu is built during a frame, not here.
		Application.LoadLevel("MainMenuScene");
		Host.Frame();
		Host.Frame();
	}

	public static void Run(string line)
	{
		// A null separator splits on any whitespace, and RemoveEmptyEntries lets words be parted
		// by several spaces or tabs.
		string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#"))
			return;
		GameController game = GameController.SharedController();
		switch (a[0])
		{
		case "wait":
			// Seconds become 0.02 s frames, so "wait 1.5" steps 75 frames; the loop stops early
			// once a quit is requested.
			for (int i = (int)Math.Round(Number(a[1]) / 0.02f); i > 0 && !Host.QuitRequested; i--)
				Host.Frame();
			break;
		case "send":
			GameObject target = GameObject.Find(a[1]);
			if (!target)
				throw new ArgumentException("no active object " + a[1]);
			int number;
			// The argument is null with three words, a boxed int when the fourth word parses as
			// one, else the word itself: "send Car Boost 3" passes the int 3.
			target.SendMessage(a[2], a.Length < 4 ? null : int.TryParse(a[3], out number) ? (object)number : a[3]);
			break;
		case "key":
			Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1]));
			Host.Frame();
			break;
		case "swipe":
			Host.Mouse(true, 500f);
			Host.Frame();
			// The button goes down at x 500 and up one frame later at 500 plus the distance, so
			// "swipe -200" releases at x 300.
			Host.Mouse(false, 500f + Number(a[1]));
			Host.Frame();
			break;
		case "drive":
			// The speed is divided by 3.2 into forward z velocity: "drive 64" gives 20.
			Car().GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, Number(a[1]) / 3.2f);
			break;
		case "hit":
			// The car's landing trigger hears of the object first, then the object gets a
			// collision whose other body is the car.
			Host.Broadcast(Find("LandingTrigger"), "OnTriggerEnter", Find(a[1]).GetComponent<Collider>());
			Host.Broadcast(Find(a[1]), "OnCollisionEnter", new Collision(Car()));
			break;
		case "zone":
			Host.Broadcast(Find(a[1]), a[3] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(a[2]).GetComponent<Collider>());
			break;
		case "seen":
			// The setter sends OnBecameVisible or OnBecameInvisible only when the value changes.
			Find(a[1]).GetComponent<Renderer>().isVisible = a[2] == "yes";
			break;
		case "jump":
			int jump = int.Parse(a[1]);
			// "jump 12 front 2" shows "Jump: 12 m" then "Front Flip x2"; the flip needs four
			// words, and any side but "front" reads Back.
			game.UpdateJumpDistance("Jump: " + jump + " m", jump);
			if (a.Length > 3)
				game.ShowFlipMessage((a[2] == "front" ? "Front" : "Back") + " Flip x" + a[3], int.Parse(a[3]));
			break;
		case "drift":
			game.ShowDriftMessage("Drift: " + a[1] + " m", int.Parse(a[1]));
			break;
		case "land":
			game.HideMessageLabel();
			break;
		case "focus":
			foreach (GameObject g in Host.Objects.ToArray())
				Host.Broadcast(g, "OnApplicationFocus", true);
			break;
		case "show":
			foreach (GameObject g in Host.Objects.Where(g => g.activeInHierarchy && g.GetComponent<Text>()))
				Console.WriteLine(g.name + ": " + g.GetComponent<Text>().text.Replace("\n", " "));
			break;
		case "where":
			GameObject obj = Find(a[1]);
			Console.WriteLine(obj.name + (obj.activeInHierarchy ? " active" : " inactive") + " at " + obj.transform.position + " angles " + obj.transform.localEulerAngles);
			break;
		default:
			throw new ArgumentException("unknown command " + a[0]);
		}
	}

	/// <summary>
	/// The named object, active or not, active ones first.
	/// </summary>
	static GameObject Find(string name)
	{
		// Ordering by !activeInHierarchy puts false, the active objects, first.
		GameObject found = Host.Objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
		if (!found)
			throw new ArgumentException("no object " + name);
		return found;
	}

	static GameObject Car()
	{
		return GameObject.FindGameObjectWithTag("Player");
	}

	static float Number(string text)
	{
		// The invariant culture makes "0.5" parse the same under any locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
