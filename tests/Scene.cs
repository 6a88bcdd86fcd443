using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds a test scene as a scene load does: objects are made under an inactive root, their fields
/// are set, and the root is then activated. Every scene has a SoundManager, kept across loads.
/// </summary>
static class Scene
{
	static GameObject root;

	public static void New()
	{
		Host.Reset();
		root = new GameObject("Scene");
		root.SetActive(false);
		var sounds = new GameObject("Sounds");
		sounds.SetActive(false);
		var manager = sounds.AddComponent<SoundManager>();
		Host.Set(manager, "Sounds", Enum.GetValues<SoundName>().Select(n => new SoundClass { id = n, soundClip = sounds.AddComponent<AudioSource>() }).ToList());
		sounds.SetActive(true);
	}

	public static GameObject Make(string name, float x = 0, float y = 0, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = root.transform;
		g.transform.position = new Vector3(x, y);
		g.SetActive(active);
		return g;
	}

	public static T Add<T>(string name, float x = 0, float y = 0) where T : Component
	{
		return Make(name, x, y).AddComponent<T>();
	}

	/// <summary>A drag tool with its collider and sprite, as Drag_Telrara needs.</summary>
	public static Drag_Telrara Tool(float x = 0, float y = 0)
	{
		var tool = Make("Tool", x, y);
		tool.AddComponent<BoxCollider2D>();
		tool.AddComponent<SpriteRenderer>();
		return tool.AddComponent<Drag_Telrara>();
	}

	public static void Start()
	{
		root.SetActive(true);
		Host.Frame();
	}

	public static bool Playing(SoundName sound)
	{
		return ProjectManager.MFX.GetSound(sound).isPlaying;
	}

	public static void Tap(float x, float y = 0)
	{
		Host.Press(new Vector2(x, y));
		Host.Release();
	}

	public static void Drag(Vector2 from, Vector2 to)
	{
		Host.Press(from);
		Host.Move(to);
		Host.Release();
	}
}
