// Stand-in for the Unity engine's built-in components and assets: physics bodies and colliders,
// renderers and materials, audio, camera, particles, animator and the UI text. No rendering, no
// gravity and no collision detection: the host sets visibility and sends contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		bool visible = true;

		/// <summary>
		/// The material itself; this stand-in never copies a material, so it is the same as material.
		/// </summary>
		public Material sharedMaterial
		{
			get { return material; }
		}

		/// <summary>
		/// Set by the host; a change sends OnBecameVisible or OnBecameInvisible to the object.
		/// </summary>
		public bool isVisible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				Host.Broadcast(gameObject, value ? "OnBecameVisible" : "OnBecameInvisible", null);
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Material(string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// Art is not shipped: each path loads one blank placeholder material.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Material> loaded = new Dictionary<string, Material>();

		public static Object Load(string path)
		{
			if (!loaded.ContainsKey(path))
				loaded[path] = new Material(path);
			return loaded[path];
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear
	}

	/// <summary>
	/// Play prints one line naming the clip, so a run shows what is heard.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		double startedAt = double.MinValue;

		public bool isPlaying
		{
			get { return loop ? startedAt != double.MinValue : Host.now < startedAt + clip.length; }
		}

		public void Play()
		{
			startedAt = Host.now;
			Console.WriteLine("sound: " + clip.name);
		}

		public void Stop()
		{
			startedAt = double.MinValue;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Host.components.OfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera")); }
		}
	}

	/// <summary>
	/// Alive until duration has passed since its object was last enabled.
	/// </summary>
	public class ParticleSystem : Component
	{
		public float duration = 1f;
		double enabledAt;

		public bool IsAlive(bool withChildren)
		{
			return Host.now < enabledAt + duration;
		}

		void OnEnable()
		{
			enabledAt = Host.now;
		}
	}

	public class Animator : Behaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
