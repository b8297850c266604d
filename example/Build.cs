using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene builders make objects with, as a scene file would hold them.
/// </summary>
static class Build
{
	public static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject made = new GameObject(name);
		if (parent)
			made.transform.parent = parent.transform;
		made.transform.localPosition = Vector3.zero;
		if (tag != null)
			made.tag = tag;
		made.SetActive(active);
		return made;
	}

	public static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A hidden panel holding a Text with its title.
	/// </summary>
	public static GameObject Panel(string name, GameObject parent, string title)
	{
		GameObject panel = Make(name, parent, false);
		Label(name + "Title", panel, title);
		return panel;
	}

	public static AudioSource Sound(GameObject owner, string clip, float length = 1f)
	{
		AudioSource source = owner.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip, length);
		source.playOnAwake = false;
		return source;
	}
}
