// Stand-in for the Unity engine (not Unity itself): sound, sprites, animation, particles, 2D
// colliders, downloads and the immediate-mode GUI. Nothing is heard or drawn; each keeps the
// state that the scripts set and read.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool loop;
		bool playing;
		float from;

		public bool isPlaying => playing && Time.time >= from;

		public void Play()
		{
			PlayDelayed(0);
		}

		public void PlayDelayed(float delay)
		{
			playing = true;
			from = Time.time + delay;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture };
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		/// <summary>How long the effect stays alive after its object is enabled.</summary>
		public float duration = 1;

		public bool IsAlive(bool withChildren)
		{
			return Time.time < gameObject.activatedAt + duration;
		}
	}

	/// <summary>A box of size centred on its object's position.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);

		public bool OverlapPoint(Vector2 point)
		{
			return enabled && Math.Abs(point.x - transform.position.x) <= size.x / 2 && Math.Abs(point.y - transform.position.y) <= size.y / 2;
		}

		internal bool Overlaps(Collider2D other)
		{
			return Math.Abs(other.transform.position.x - transform.position.x) < (size.x + other.size.x) / 2
				&& Math.Abs(other.transform.position.y - transform.position.y) < (size.y + other.size.y) / 2;
		}
	}

	public class BoxCollider2D : Collider2D
	{
	}

	/// <summary>Fetches an http(s) or file:// URL when made; a coroutine that yields it resumes the next frame.</summary>
	public class WWW
	{
		readonly byte[] bytes = new byte[0];

		public WWW(string url)
		{
			try
			{
				bytes = url.StartsWith("file://") ? File.ReadAllBytes(new Uri(url).LocalPath) : new HttpClient().GetByteArrayAsync(url).Result;
			}
			catch (Exception e)
			{
				Debug.LogError(e.Message);
			}
		}

		/// <summary>Takes the width and height from a PNG header.</summary>
		public void LoadImageIntoTexture(Texture2D texture)
		{
			if (bytes.Length < 24)
				return;
			texture.width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16));
			texture.height = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20));
		}
	}

	/// <summary>Records what is shown in Host.Gui; Button is true once after Host.Click of its text.</summary>
	public static class GUILayout
	{
		public static void Label(string text)
		{
			Host.Gui.Add(text);
		}

		public static bool Button(string text)
		{
			Host.Gui.Add(text);
			if (Host.clicked != text)
				return false;
			Host.clicked = null;
			return true;
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}
	}
}
