// Stand-in for the Unity engine's components that the scripts use: sound, animation, camera, sprites,
// colliders and the UI's Image and Slider. Art and sounds are named placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play() => Host.Log("music: " + clip?.name);
		public void Stop() => Host.Log("music stops");
		public void PlayOneShot(AudioClip sound) => Host.Log("sound: " + sound?.name);
	}

	/// <summary>Keeps its parameters; a trigger stays set.</summary>
	public class Animator : Behaviour
	{
		private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

		public void SetFloat(string name, float value) => parameters[name] = value;
		public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
		public bool GetBool(string name) => parameters.TryGetValue(name, out float v) && v != 0;
		public void SetTrigger(string name) => parameters[name] = 1;
	}

	public enum DepthTextureMode { None = 0, Depth = 1 }

	public class Camera : Behaviour
	{
		public DepthTextureMode depthTextureMode;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>A box of size round the object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1;
	}

	public class Slider : Behaviour
	{
		private float current;
		public float minValue;
		public float maxValue = 1;

		public float value
		{
			get => current;
			set => current = System.Math.Clamp(value, minValue, maxValue);
		}
	}
}
