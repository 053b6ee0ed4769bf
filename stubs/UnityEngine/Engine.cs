// Stand-in for the Unity engine: objects, components, messages, coroutines, Invoke and the frame
// loop. Host is the host's side of it, used by the player and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void DontDestroyOnLoad (GameObject target)
		{
			target.kept = true;
		}

		public static void Destroy (GameObject obj)
		{
			obj.SetActive (false);
			Host.Objects.Remove (obj);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			this.transform = AddComponent<Transform> ();
			Host.Objects.Add (this);
		}

		/// <summary>A MonoBehaviour gets Awake, then OnEnable while the object is active.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			if (component is MonoBehaviour behaviour) {
				behaviour.Send ("Awake");
				if (activeSelf)
					behaviour.Send ("OnEnable");
			}
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : class
		{
			return components.OfType<T> ().ToArray ();
		}

		public void SetActive (bool value)
		{
			if (value == activeSelf)
				return;
			activeSelf = value;
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ())
				behaviour.Send (value ? "OnEnable" : "OnDisable");
		}

		/// <summary>An active object of that name, or null.</summary>
		public static GameObject Find (string name)
		{
			return Host.Objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public void SendMessage (string methodName)
		{
			if (activeSelf)
				foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ())
					behaviour.Send (methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.tag == tag;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class MonoBehaviour : Component
	{
		class Routine
		{
			public IEnumerator body;
			public int frame;
			public float due;
		}

		internal bool started;
		readonly List<Routine> routines = new List<Routine> ();
		readonly List<(string method, float due)> invokes = new List<(string, float)> ();

		/// <summary>Calls the named method of this component, private ones too, if it has one.</summary>
		internal void Send (string method)
		{
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>Runs the routine to its first yield; it resumes on a later frame.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			routines.Add (r);
			Resume (r);
		}

		void Resume (Routine r)
		{
			if (!r.body.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			r.frame = Host.frame;
			r.due = Time.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
		}

		public void StopAllCoroutines ()
		{
			routines.Clear ();
		}

		public void Invoke (string methodName, float time)
		{
			invokes.Add ((methodName, Time.time + time));
		}

		internal void RunInvokes ()
		{
			foreach (var call in invokes.ToList ())
				if (Time.time >= call.due) {
					invokes.Remove (call);
					Send (call.method);
				}
		}

		internal void RunCoroutines ()
		{
			foreach (Routine r in routines.ToList ())
				if (routines.Contains (r) && Host.frame > r.frame && Time.time >= r.due && !(r.body.Current is WWW www && !www.isDone))
					Resume (r);
		}
	}

	/// <summary>The host's side: the objects, the frames, input and level loads.</summary>
	public static class Host
	{
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		internal static int frame;
		internal static string levelToLoad;
		static GameObject touched;

		/// <summary>Raised at the end of the frame in which Application.LoadLevel was called.</summary>
		public static event Action<string> LevelLoaded;

		public static bool Quitting { get; internal set; }

		static void Each (Action<MonoBehaviour> action)
		{
			foreach (MonoBehaviour behaviour in Objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ())
				if (behaviour.gameObject.activeSelf)
					action (behaviour);
		}

		/// <summary>One frame: Start, a touch, Update, Invoke, coroutines, OnGUI, then a pending level load.</summary>
		public static void Step ()
		{
			Each (b => {
				if (!b.started) {
					b.started = true;
					b.Send ("Start");
				}
			});
			touched?.SendMessage ("OnMouseUpAsButton");
			touched = null;
			Each (b => b.Send ("Update"));
			Each (b => b.RunInvokes ());
			Each (b => b.RunCoroutines ());
			Each (b => b.Send ("OnGUI"));
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject o in Objects.Where (o => !o.kept).ToList ())
					Object.Destroy (o);
				LevelLoaded?.Invoke (level);
			}
			Input.wasPressed = Input.pressed;
			Input.key = null;
			Time.time += Time.deltaTime;
			frame++;
		}

		/// <summary>The pointer at screen pixel x, y (origin bottom left), pressed or not, for the next frame.</summary>
		public static void Pointer (float x, float y, bool pressed)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.pressed = pressed;
		}

		/// <summary>A touch released on target in the next frame.</summary>
		public static void Touch (GameObject target)
		{
			touched = target;
		}

		/// <summary>The key, pressed for the next frame.</summary>
		public static void Key (KeyCode key)
		{
			Input.key = key;
		}
	}

	public static class Application
	{
		public static void LoadLevel (string name)
		{
			Host.levelToLoad = name;
		}

		public static void Quit ()
		{
			Host.Quitting = true;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => 1f / 60;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool pressed, wasPressed;
		internal static KeyCode? key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int button) => pressed && !wasPressed;
		public static bool GetMouseButton (int button) => pressed;
		public static bool GetMouseButtonUp (int button) => !pressed && wasPressed;
		public static bool GetKeyDown (KeyCode key) => Input.key == key;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
