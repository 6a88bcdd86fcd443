// Stand-in for the Unity engine (not Unity itself): vectors, time, input, player prefs and the
// application. Screen units are world units here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return $"({x:0.0}, {y:0.0}, {z:0.0})";
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Clamp(value, min, max);
		}

		public static int Abs(int value)
		{
			return Math.Abs(value);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 seconds, whereas Unity measures each frame's real duration.
		/// </summary>
		public const float deltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only and cleared by Host.Reset, whereas Unity saves PlayerPrefs between
		/// runs.
		/// </summary>
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out var value) && value is int i ? i : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out var value) && value is string s ? s : "";
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void OpenURL(string url)
		{
			Host.OpenedUrl = url;
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public static class Input
	{
		internal static bool down, held, up;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			// Only button 0 ever reports here; Unity also tracks buttons 1 and 2.
			return button == 0 && down;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}
	}

	public class Camera
	{
		public static Camera main { get; } = new Camera();

		/// <summary>
		/// Returns the point unchanged, unlike Unity, which maps it through the camera's view.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}
}
