// Stands in for Unity's engine: GUI, animation, camera and audio components. Nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored here, unlike Unity, which allocates a texture of that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Font : Object { }

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// The transform's position is in viewport units; the origin is at the bottom left, as Input's.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { Host.labels.Add(text); }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float speed = 1;
		internal AnimationClip clip;

		public static implicit operator bool(AnimationState s) { return s != null; }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal string playing;
		public AnimationClip clip;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = null;
				if (name != null)
					states.TryGetValue(name, out s);
				return s;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { clip = clip };
			if (this.clip == null)
				this.clip = clip;
		}

		/// <summary>
		/// Only records the state's name as playing, with no fade, unlike Unity, which blends to it
		/// over a default 0.3 seconds.
		/// </summary>
		public void CrossFade(string animation)
		{
			if (this[animation] == null)
				Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
			else
				playing = animation;
		}
	}

	public class Camera : Behaviour
	{
		public float depth;
		public float fieldOfView = 60;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public void Play() { }
	}
}
