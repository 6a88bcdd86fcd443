// Stand-in for the Unity engine (not Unity itself): objects, components and scripts, run the way
// Unity runs them, for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public static void Destroy(Object obj)
		{
			// Only GameObjects can be passed here, and a component throws InvalidCastException,
			// whereas Unity removes just that component.
			Host.doomed.Add((GameObject)obj);
		}

		/// <summary>
		/// Takes only a GameObject and marks it kept even when it has a parent; Unity also accepts
		/// a component and keeps only root objects.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal float activatedAt;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			activatedAt = Time.time;
			Host.objects.Add(this);
		}

		public Transform transform { get; }

		public bool activeSelf => active;

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			var was = Tree().Select(g => g.activeInHierarchy).ToList();
			active = value;
			foreach (var g in Tree().Where((g, i) => was[i] != g.activeInHierarchy).ToList())
			{
				g.Changed(value);
			}
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			for (int i = 0; i < transform.childCount; i++)
			{
				foreach (var g in transform.GetChild(i).gameObject.Tree())
					yield return g;
			}
		}

		void Changed(bool on)
		{
			if (on)
				activatedAt = Time.time;
			else
				Host.routines.RemoveAll(r => r.owner.gameObject == this);
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
			{
				if (on && !b.awoken)
				{
					b.awoken = true;
					b.Call("Awake");
				}
				if (b.enabled)
					b.Call(on ? "OnEnable" : "OnDisable");
			}
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(required.type.IsInstanceOfType))
					AddComponent(required.type);
			}
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// As after a scene load, a serialized array is empty, not null.
			foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (f.FieldType.IsArray && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null)
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy)
			{
				b.awoken = true;
				b.Call("Awake");
				b.Call("OnEnable");
			}
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			// A message that no script handles is dropped silently, whereas Unity's default
			// requires a receiver and logs an error.
			if (!activeInHierarchy)
				return;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Transform up;
		/// <summary>
		/// Positions are plain world values, so moving, rotating or scaling a parent does not carry
		/// its children along as it would in Unity.
		/// </summary>
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => up;
			set
			{
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value)
					return;
				on = value;
				if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy)
					b.Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal bool awoken, started;

		// Calls a message by name, public or private; one that returns IEnumerator runs as a coroutine.
		internal void Call(string method, object value = null)
		{
			var m = GetType().GetMethods(Any).FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			if (m == null)
				return;
			object result = null;
			try
			{
				result = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			if (result is IEnumerator routine)
				StartCoroutine(routine);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Step(new Host.Routine { owner = this, body = routine });
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Any).Invoke(this, null));
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Later { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}
