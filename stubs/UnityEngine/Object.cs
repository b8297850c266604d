// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game's scripts call. Host runs their messages.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Each new GameObject, with its Transform, and each added component joins Host's lists;
	/// AddComponent, SetActive and Destroy hand the lifecycle messages to Host.
	/// </summary>
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj, float delay = 0f)
		{
			if (obj)
				Host.Destroy(obj, delay);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			if (activeInHierarchy)
				Host.Enable(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T found && !component.destroyed)
					return found;
			return default(T);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			List<GameObject> tree = new List<GameObject>();
			Collect(tree);
			List<bool> was = tree.ConvertAll(g => g.activeInHierarchy);
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++)
				if (tree[i].activeInHierarchy != was[i])
					foreach (Component component in tree[i].components.ToArray())
						if (value)
							Host.Enable(component);
						else
							Host.Disable(component);
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Host.Broadcast(this, methodName, value))
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		internal void Collect(List<GameObject> tree)
		{
			tree.Add(this);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(tree);
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			Host.components.Add(component);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public bool CompareTag(string tag)
		{
			return gameObject.tag == tag;
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field: setting it sends no OnEnable or OnDisable and stops no coroutine,
		/// unlike Unity, where toggling enabled calls those messages.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Host.now + time, repeat = repeatRate });
		}

		public void CancelInvoke()
		{
			Host.invokes.RemoveAll(i => ReferenceEquals(i.target, this));
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName);
		}

		/// <summary>
		/// Returns nothing here, where Unity returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Host.Send(this, methodName));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>
	/// Position is the parent's position plus localPosition: no rotation or scale.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value)
					value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			get { return (parentTransform ? parentTransform.position : Vector3.zero) + localPosition; }
			set { localPosition = value - (parentTransform ? parentTransform.position : Vector3.zero); }
		}

		public Transform root
		{
			get { return parentTransform ? parentTransform.root : this; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Adds the angles componentwise, where Unity composes a rotation in local space.
		/// </summary>
		public void Rotate(Vector3 eulers)
		{
			localEulerAngles = localEulerAngles + eulers;
		}
	}
}
