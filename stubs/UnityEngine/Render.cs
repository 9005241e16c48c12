// Stand-in for the Unity engine: what a renderer, the animation system or the speaker would show
// or play, kept as plain state.
using System;

namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		public string playing;

		public void Play(string stateName, int layer = -1, float normalizedTime = 0) { playing = stateName; }
	}

	public enum TextureFormat { RGB24, RGBA32, ARGB32 }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>Takes the size of the PNG it is given from its header; the pixels aren't kept.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, name = "Sprite" };
		}
	}

	/// <summary>A blank clip: the sound itself is a placeholder.</summary>
	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying;

		public void Play() { isPlaying = clip != null; }

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip oneShot) { }
	}
}
