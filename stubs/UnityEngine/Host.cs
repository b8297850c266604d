// Stand-in for the Unity engine's player loop, for the host program that drives it: scene builders,
// the lifecycle messages found by reflection, one frame per call, Invoke, coroutines, Destroy and
// scene swaps. A frame is 0.02 s of scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// Shared lists of objects, components, timers and coroutines are walked in creation order,
	/// each pass over a copy so handlers may add or destroy during it. Unlike Unity, FixedUpdate
	/// and the body step run exactly once per frame, not on a separate fixed clock.
	/// </summary>
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resume;
			public int frame;
		}

		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingScene;
		internal static double now;
		internal static bool inFixedUpdate;
		static int frame;
		static bool building;

		public static bool QuitRequested { get; internal set; }

		public static IEnumerable<GameObject> Objects
		{
			get { return objects; }
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void PressKey(KeyCode key)
		{
			Input.key = key;
		}

		public static void Mouse(bool down, float x)
		{
			Input.mousePosition = new Vector3(x, 0f, 0f);
			Input.down |= down;
			Input.up |= !down;
		}

		/// <summary>
		/// Runs one frame: pending Starts, FixedUpdate and the body step, Update, due Invokes and
		/// coroutines, due Destroys and a pending scene swap; then the frame's input is cleared.
		/// </summary>
		public static void Frame()
		{
			frame++;
			now += 0.02 * Time.timeScale;
			foreach (Component c in components.ToArray())
				if (!c.started && Active(c))
				{
					c.started = true;
					Send(c, "Start");
				}
			if (Time.timeScale > 0f)
			{
				inFixedUpdate = true;
				Each("FixedUpdate");
				// Non-kinematic bodies only move by velocity; unlike Unity's physics, there is no
				// gravity, drag or collision.
				foreach (Rigidbody body in components.OfType<Rigidbody>().ToArray())
					if (Active(body) && !body.isKinematic)
						body.transform.position = body.transform.position + body.velocity * Time.fixedDeltaTime;
				inFixedUpdate = false;
			}
			Each("Update");
			RunInvokes();
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.frame < frame && r.resume <= now + 1e-6)
					Step(r);
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (d.Value <= now + 1e-6 && destroys.Remove(d))
					DestroyNow(d.Key);
			if (pendingScene != null)
				Swap();
			Input.key = null;
			Input.down = Input.up = false;
		}

		/// <summary>
		/// Destroys every object, kept ones too, and clears the timers: a fresh start for a test.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.transform.parent)
					DestroyNow(g);
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			pendingScene = null;
			Time.timeScale = 1f;
			QuitRequested = false;
		}

		/// <summary>
		/// Calls the named method on c, with value when it takes one; returns what it returns.
		/// </summary>
		internal static object Send(Component c, string name, object value = null)
		{
			MethodInfo method = Find(c.GetType(), name, value != null);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(c, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public static bool Broadcast(GameObject target, string name, object value)
		{
			bool received = false;
			foreach (Component c in target.components.ToArray())
				if (!c.destroyed && Find(c.GetType(), name, value != null) != null)
				{
					received = true;
					Send(c, name, value);
				}
			return received;
		}

		internal static void Enable(Component c)
		{
			if (building || c.destroyed)
				return;
			if (!c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake");
			}
			if (Active(c))
				Send(c, "OnEnable");
		}

		internal static void Disable(Component c)
		{
			if (!c.awoken || c.destroyed)
				return;
			if (!(c is Behaviour b) || b.enabled)
				Send(c, "OnDisable");
			routines.RemoveAll(r => ReferenceEquals(r.owner, c));
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		internal static void Destroy(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<Object, double>(obj, now + delay));
		}

		static MethodInfo Find(Type type, string name, bool withValue)
		{
			string key = type.FullName + "." + name + withValue;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(Flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (withValue ? 1 : 0));
				methods[key] = found = found ?? (withValue ? Find(type, name, false) : null);
			}
			return found;
		}

		static bool Active(Component c)
		{
			return c.awoken && !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
		}

		static void Each(string message)
		{
			foreach (Component c in components.ToArray())
				if (c.started && Active(c))
					Send(c, message);
		}

		static void RunInvokes()
		{
			Invocation next;
			while ((next = invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null)
			{
				if (next.repeat > 0f)
					next.due += next.repeat;
				else
					invokes.Remove(next);
				Send(next.target, next.method);
			}
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resume = now + (wait != null ? wait.seconds : 0f);
			r.frame = frame;
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is Component component)
			{
				Kill(component);
				return;
			}
			GameObject target = (GameObject)obj;
			List<GameObject> tree = new List<GameObject>();
			target.Collect(tree);
			tree.Reverse();
			foreach (GameObject g in tree)
			{
				foreach (Component c in g.components.ToArray())
					Kill(c);
				g.destroyed = true;
				objects.Remove(g);
			}
			if (target.transform.parent)
				target.transform.parent.children.Remove(target.transform);
		}

		static void Kill(Component c)
		{
			if (c.destroyed)
				return;
			if (c.gameObject.activeInHierarchy)
				Disable(c);
			if (c.awoken)
				Send(c, "OnDestroy");
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			components.Remove(c);
			invokes.RemoveAll(i => ReferenceEquals(i.target, c));
		}

		/// <summary>
		/// Destroys every root object not kept by DontDestroyOnLoad, runs the scene's builder, then
		/// wakes the new components of active objects in creation order, fields already set.
		/// </summary>
		static void Swap()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && !g.transform.parent && !g.kept)
					DestroyNow(g);
			Application.loadedLevelName = name;
			building = true;
			try
			{
				scenes[name]();
			}
			finally
			{
				building = false;
			}
			foreach (Component c in components.ToArray())
				if (!c.awoken && c.gameObject.activeInHierarchy)
					Enable(c);
		}
	}
}
