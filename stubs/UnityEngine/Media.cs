// Stand-in for the Unity engine's audio, rendering and animation components. Nothing is heard, drawn or
// animated: a played sound is recorded in Host.log, and each component keeps the values that the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal bool microphone;

		public int samples { get; internal set; }

		/// <summary>
		/// No clip data is read and the offset is ignored. While recording, a microphone clip
		/// yields the mic level with alternating sign, and every other clip yields silence, unlike
		/// Unity, which copies the clip's samples starting at offsetSamples.
		/// </summary>
		public bool GetData(float[] data, int offsetSamples)
		{
			for (int i = 0; i < data.Length; i++)
				data[i] = microphone && Microphone.recording ? Host.micLevel * (i % 2 == 0 ? 1 : -1) : 0;
			return true;
		}
	}

	public static class Microphone
	{
		internal static bool recording;
		static AudioClip clip;
		static int rate;

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			recording = true;
			rate = frequency;
			clip = new AudioClip { name = "microphone", microphone = true, samples = lengthSec * frequency };
			return clip;
		}

		public static void End(string deviceName) { recording = false; }

		public static int GetPosition(string deviceName) { return recording ? (int)(Time.time * rate) % clip.samples : 0; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public float time { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (!isActiveAndEnabled) return;
			isPlaying = true;
			Host.Record("sound " + name + (clip != null ? " " + clip.name : ""), false);
		}

		public void Stop() { isPlaying = false; }
	}

	public class Material : Object
	{
		internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();
		public int sortingOrder { get; set; }
		public bool enabled { get; set; } = true;
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class Animator : Behaviour
	{
		internal string state;
		internal readonly Dictionary<string, float> values = new Dictionary<string, float>();

		public void Play(string stateName) { state = stateName; }
		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetInteger(string name, int value) { values[name] = value; }
	}

	public class AnimationState
	{
		public float speed { get; set; } = 1;
		public float normalizedTime { get; set; }
		public float length { get; set; } = 1;
	}

	public class Animation : Behaviour
	{
		internal bool playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public bool Play() { playing = true; return true; }

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
	}
}
