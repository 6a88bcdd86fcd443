// Stand-in for the Unity engine (not Unity itself): the host's part, for the example and the
// tests alone. It runs frames, drives the pointer, clicks GUI buttons and loads scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float at;
			public int frame;
		}

		internal class Later
		{
			public MonoBehaviour owner;
			public string method;
			public float at, rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Later> invokes = new List<Later>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		// Frame times are multiples of Time.deltaTime; this absorbs their rounding.
		const float Slack = 0.001f;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static int frame;
		internal static int? sceneToLoad;
		internal static string clicked;

		/// <summary>Builds the scene of the given index after SceneManager.LoadScene.</summary>
		public static Action<int> SceneBuilder;
		public static string[] Scenes = new string[0];
		public static string OpenedUrl;
		public static readonly List<string> Gui = new List<string>();

		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			touching.Clear();
			frame = 0;
			Time.time = 0;
			sceneToLoad = null;
			clicked = null;
			SceneBuilder = null;
			Scenes = new string[0];
			OpenedUrl = null;
			Gui.Clear();
			PlayerPrefs.values.Clear();
			Application.loadedLevel = 0;
			AudioListener.volume = 1;
			Input.mousePosition = new Vector3(0, 0, 0);
			Input.down = Input.held = Input.up = false;
		}

		public static void Frame()
		{
			frame++;
			// Every frame lasts exactly Time.deltaTime, unlike Unity's measured frame times.
			Time.time = frame * Time.deltaTime;
			var live = Live().ToList();
			foreach (var b in live.Where(b => !b.started).ToList())
			{
				b.started = true;
				b.Call("Start");
			}
			Triggers();
			foreach (var later in invokes.Where(l => l.at <= Time.time + Slack).ToList())
			{
				if (!later.owner || later.rate <= 0)
					invokes.Remove(later);
				later.at += later.rate;
				if (later.owner)
					later.owner.Call(later.method);
			}
			foreach (var b in live.Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy))
				b.Call("Update");
			foreach (var r in routines.Where(r => r.body.Current is WaitForSeconds ? r.at <= Time.time + Slack : r.frame < frame).ToList())
			{
				if (routines.Contains(r))
					Step(r);
			}
			Gui.Clear();
			// OnGUI runs once per frame here, after the coroutines, whereas Unity calls it several
			// times a frame, once per GUI event.
			foreach (var b in Live().ToList())
				b.Call("OnGUI");
			Input.down = Input.up = false;
			foreach (var g in doomed.ToList())
				Kill(g);
			doomed.Clear();
			if (sceneToLoad is int scene)
			{
				sceneToLoad = null;
				foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
					Kill(g);
				Application.loadedLevel = scene;
				SceneBuilder?.Invoke(scene);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
				Frame();
		}

		public static void Press(Vector2 point)
		{
			Input.mousePosition = point;
			Input.down = Input.held = true;
			Frame();
		}

		public static void Move(Vector2 point)
		{
			Input.mousePosition = point;
			Frame();
		}

		public static void Release()
		{
			Input.up = true;
			Input.held = false;
			Frame();
		}

		public static void Click(string buttonText)
		{
			clicked = buttonText;
		}

		/// <summary>Sets a script's field, private [SerializeField] ones too, as a scene load does.</summary>
		public static void Set(object script, string field, object value)
		{
			script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
		}

		internal static void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.body.MoveNext())
				return;
			r.frame = frame;
			r.at = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			routines.Add(r);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled);
		}

		/// <summary>
		/// Any two overlapping enabled colliders on different objects count here, each pair once
		/// when it starts touching. Unity also needs a Rigidbody2D and a collider marked isTrigger,
		/// and it sends OnTriggerStay2D and OnTriggerExit2D as well.
		/// </summary>
		static void Triggers()
		{
			var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
						now.Add((colliders[i], colliders[j]));
				}
			}
			foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToList())
			{
				a.gameObject.SendMessage("OnTriggerEnter2D", b);
				b.gameObject.SendMessage("OnTriggerEnter2D", a);
			}
			touching = now;
		}

		static void Kill(GameObject g)
		{
			if (g.destroyed)
				return;
			g.SetActive(false);
			foreach (var t in g.Tree().ToList())
			{
				t.destroyed = true;
				t.components.ForEach(c => c.destroyed = true);
				objects.Remove(t);
			}
		}
	}
}
