// The start: plays the engine's part for one scene of the game, built from the project's own
// scripts on the engine stand-in, and prints what the scene shows after each step.
using System;
using System.Linq;
using UnityEngine;

public class Program
{
	/// <summary>
	/// Parent of every part that Make builds, so switching it off or on carries the whole scene
	/// with it.
	/// </summary>
	static GameObject scene;

	static GameObject Make(string name, float x, float y)
	{
		var g = new GameObject(name);
		g.transform.parent = scene.transform;
		g.transform.position = new Vector3(x, y);
		g.AddComponent<BoxCollider2D>();
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	public static void Main()
	{
		var sounds = new GameObject("SoundManager");
		// Built inactive so the Sounds list is in place before SetActive(true) runs SoundManager's
		// Awake and OnEnable. AddComponent on an active object would call them at once, with the
		// list unset.
		sounds.SetActive(false);
		var manager = sounds.AddComponent<SoundManager>();
		Host.Set(manager, "Sounds", Enum.GetValues<SoundName>().Select(n => new SoundClass { id = n, soundClip = sounds.AddComponent<AudioSource>() }).ToList());
		sounds.SetActive(true);

		scene = new GameObject("Scene");
		// Kept inactive while its scripts are wired, so that activating it runs each script's
		// Awake and OnEnable with the fields already set.
		scene.SetActive(false);
		new GameObject("Music") { transform = { parent = scene.transform } }.AddComponent<SoundPlayer>().Select = Select.gameplay;
		var tool = Make("Tool", 0, 0);
		tool.AddComponent<Drag_Telrara>().moveAway = 0.5f;
		var next = Make("NextStep", 0, 5);
		// While inactive, GameObject.Find misses it, so Show reports it hidden until something
		// activates it.
		next.SetActive(false);
		var eye = Make("Eye", 4, 0).AddComponent<CheckupCollision>();
		eye.conditional = true;
		eye.noOfCollision = 2;
		eye.ObjectToActive = new[] { next };
		var button = Make("SoundButton", -4, 0);
		button.AddComponent<SoundMainMenu>().SoundOnOff = new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };
		var clicked = button.AddComponent<ButtonClicked>();
		clicked.TragetObject = button;
		clicked.SendMessageToTraget = "ClickSound";
		scene.SetActive(true);
		// This first frame runs every script's Start.
		Host.Frame();
		Show("scene starts");

		for (int drag = 1; drag <= 2; drag++)
		{
			// Each drag takes three frames: press on the tool at (0, 0), move, then release. At
			// (4, -0.5) a 1 by 1 box meets the eye's box at (4, 0), because the gaps of 0 and 0.5
			// are under the summed half sizes of 1.
			Host.Press(new Vector2(0, 0));
			Host.Move(new Vector2(4, -0.5f));
			Host.Release();
			Show("tool dragged onto the eye, hit " + drag);
		}
		// This lands inside the sound button's box at (-4, 0); the pointer stays down for one
		// frame and is never released.
		Host.Press(new Vector2(-4, 0));
		Show("sound button tapped");
	}

	static void Show(string step)
	{
		// A sound counts only once its AudioSource reports playing, so one started with a delay is
		// left out until its start time.
		var playing = Enum.GetValues<SoundName>().Where(n => ProjectManager.MFX.GetSound(n).isPlaying);
		Console.WriteLine($"{step}: tool at {GameObject.Find("Tool").transform.position}, next step {(GameObject.Find("NextStep") ? "shows" : "hidden")}, "
			+ $"playing {string.Join(", ", playing)}, volume {AudioListener.volume}, sound icon {GameObject.Find("SoundButton").GetComponent<SpriteRenderer>().sprite.name}");
	}
}
