// What the scene builders share: objects with their components, images, digit rows and the
// placeholders that Unity's inspector would hold.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Make
{
	public static GameObject Obj(string name, GameObject parent = null, bool active = true, params Type[] components)
	{
		GameObject o = new GameObject(name, components);
		if (parent != null) { o.transform.SetParent(parent.transform, false); }
		o.SetActive(active);
		return o;
	}

	public static GameObject Image(string name, GameObject parent, string sprite, bool active = true)
	{
		GameObject o = Obj(name, parent, active, typeof(RectTransform), typeof(Image));
		o.GetComponent<Image>().sprite = sprite == null ? null : new Sprite(sprite);
		return o;
	}

	public static Sprite[] Sprites(string prefix, int count, string suffix = "") =>
		Enumerable.Range(1, count).Select(i => new Sprite(prefix + i + suffix)).ToArray();

	/// <summary>A row of five digit images, the ones digit first, hidden until a number is shown.</summary>
	public static GameObject Digits(string name, GameObject parent, bool active = true)
	{
		GameObject row = Obj(name, parent, active, typeof(RectTransform));
		for (int i = 0; i < 5; i++)
		{
			Image("Digit" + i, row, null, false);
		}
		return row;
	}

	/// <summary>A canvas of 1080 x 1920 scaled to the screen, so its size keeps the screen's ratio.</summary>
	public static GameObject Canvas(string name)
	{
		GameObject o = Obj(name, null, true, typeof(RectTransform));
		float scale = Math.Min(Screen.width / 1080f, Screen.height / 1920f);
		((RectTransform)o.transform).sizeDelta = new Vector2(Screen.width / scale, Screen.height / scale);
		return o;
	}

	/// <summary>The digit sprites "0" to "9" and "-".</summary>
	public static GameObject Numbers()
	{
		GameObject o = Obj("NumberData", null, true, typeof(NumberData));
		o.GetComponent<NumberData>().Number.score = Enumerable.Range(0, 11).Select(i => new Sprite(i < 10 ? i.ToString() : "-")).ToArray();
		return o;
	}

	/// <summary>The sound object, each clip named after its field.</summary>
	public static GameObject Sound()
	{
		GameObject o = Obj("SoundOBJ", null, true, typeof(AudioSource), typeof(ControllerSound));
		foreach (FieldInfo field in typeof(ControllerSound).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
		{
			field.SetValue(o.GetComponent<ControllerSound>(), new AudioClip(field.Name));
		}
		return o;
	}

	/// <summary>A scene fade's object: a black window and a face with ten face sprites, set on the fade's fields.</summary>
	public static GameObject Fade<T>(string name, GameObject parent, bool active) where T : MonoBehaviour
	{
		GameObject o = Obj(name, parent, active, typeof(RectTransform), typeof(T));
		T fade = o.GetComponent<T>();
		typeof(T).GetField("window").SetValue(fade, Image("Window", o, "black"));
		typeof(T).GetField("face")?.SetValue(fade, Image("Face", o, "face1"));
		typeof(T).GetField("faceimage")?.SetValue(fade, Sprites("face", 10));
		return o;
	}
}
