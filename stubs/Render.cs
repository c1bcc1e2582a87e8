// Stand-in of the game engine's renderer, sound and animation (UnityEngine). Nothing is drawn or heard here:
// art is a blank named placeholder, GUI draws are recorded for the start to print, sounds are counted.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Material : Object { }

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);
		public static int depth;
		internal static List<(string texture, Rect rect, float alpha)> draws = new List<(string, Rect, float)>();
		public static void DrawTexture(Rect position, Texture image) => draws.Add((image?.name, position, color.a));
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest(Vector2 screenPoint) => pixelInset.Contains(screenPoint);
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public int plays;
		public AudioClip lastPlayed;
		public void Play() => PlayOneShot(clip);
		public void PlayOneShot(AudioClip sound)
		{
			plays++;
			lastPlayed = sound;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public void Play(string clip) => playing = clip;
		public AnimationState this[string clip] => states.TryGetValue(clip, out var s) ? s : states[clip] = new AnimationState();
	}
}
