// Stand-in for the Unity engine's core types: Vector3, Time, Input, KeyCode, Application,
// RuntimePlatform, Debug, WaitForSeconds and the inspector attributes the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		public static float deltaTime
		{
			// Each frame here lasts a fixed 0.02 s scaled by timeScale, unlike Unity, which
			// measures the real frame time.
			get { return Host.inFixedUpdate ? fixedDeltaTime : 0.02f * timeScale; }
		}

		public static float time
		{
			get { return (float)Host.now; }
		}
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>
	/// True for the one frame the host set them.
	/// </summary>
	public static class Input
	{
		internal static KeyCode? key;
		internal static bool down;
		internal static bool up;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode code)
		{
			return key == code;
		}

		public static bool GetMouseButtonDown(int button)
		{
			// Only button 0 is ever pressed here; Unity also reports other mouse buttons.
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}
	}

	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer
	}

	/// <summary>
	/// Both loads swap the scene at the end of the frame.
	/// </summary>
	public static class Application
	{
		/// <summary>
		/// Fixed at Android here, where Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			Host.pendingScene = name;
		}

		public static void LoadLevelAsync(string name)
		{
			Host.pendingScene = name;
		}

		public static void Quit()
		{
			Host.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height)
		{
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}
}
