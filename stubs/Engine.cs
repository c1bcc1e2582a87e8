// Stand-in of the game engine's player loop (UnityEngine): frames, coroutines, time, input, prefs and
// the application. The engine cannot be had here; the start in play/ builds the scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const int FramesPerSecond = 60;
		internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		/// <summary>Builds the named scene; the start sets it.</summary>
		public static Action<string> BuildScene;
		internal static string pendingLevel;
		internal static int frameCount;
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wakeAt;
			public int frame;
		}

		/// <summary>A component's own fields: those its type declares below Component.</summary>
		internal static IEnumerable<FieldInfo> OwnFields(Type type) => type.GetFields(Fields).Where(f => f.DeclaringType.IsSubclassOf(typeof(Component)));

		internal static IEnumerable<Component> Live() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();

		public static void Load(string scene)
		{
			foreach (GameObject go in GameObject.all)
				go.destroyed = true;
			GameObject.all.Clear();
			destroys.Clear();
			routines.Clear();
			Console.WriteLine("scene " + scene);
			BuildScene(scene);
			Awake();
		}

		static void Awake()
		{
			foreach (Component c in Live())
				if (!c.awoken && c.gameObject.activeInHierarchy)
				{
					c.awoken = true;
					Call(c, "Awake");
				}
		}

		static bool Runs(Component c) => c is Behaviour b && b.enabled && !b.Dead && b.gameObject.activeInHierarchy;

		static void Each(string method)
		{
			foreach (Component c in Live())
				if (c.started && Runs(c))
					Call(c, method);
		}

		/// <summary>One frame: Awake and Start where due, a click, FixedUpdate, Update, triggers, OnGUI, coroutines, destroys, a pending load.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.time += Time.deltaTime;
			Awake();
			foreach (Component c in Live())
				if (c.awoken && !c.started && Runs(c))
				{
					c.started = true;
					Call(c, "Start");
				}
			if (Input.mouseTarget)
			{
				Input.mouseTarget.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				Input.mouseTarget.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				Input.mouseTarget = null;
			}
			Each("FixedUpdate");
			Each("Update");
			Physics.CheckTriggers();
			GUI.draws.Clear();
			GUI.color = new Color(1, 1, 1, 1);
			Each("OnGUI");
			foreach (Routine r in routines.ToList())
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frameCount && r.wakeAt <= Time.time && !Step(r))
					routines.Remove(r);
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj is Component c)
				c.gameObject.components.Remove(c);
			GameObject go = obj as GameObject;
			if (go is null || go.destroyed)
			{
				obj.destroyed = true;
				return;
			}
			go.transform.parent = null;
			foreach (GameObject g in GameObject.all.Where(g => g == go || IsUnder(g.transform, go.transform)).ToList())
			{
				g.destroyed = true;
				GameObject.all.Remove(g);
			}
		}

		static bool IsUnder(Transform t, Transform root) => t.parent != null && (t.parent == root || IsUnder(t.parent, root));

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			if (Step(r))
				routines.Add(r);
			// The Coroutine returned is a new empty object not linked to the routine: a script
			// that yields it resumes on the next frame, whereas Unity waits for that coroutine to
			// finish.
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Report(r.owner, "coroutine", e);
				return false;
			}
			r.frame = frameCount;
			r.wakeAt = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethods(Fields).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return m;
		}

		/// <summary>Calls the method of that name on the component, if it has one; a script's exception is printed.</summary>
		internal static bool Call(Component c, string name, object value = null)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null)
				return false;
			try
			{
				ParameterInfo[] p = m.GetParameters();
				object arg = p.Length == 0 || value == null || p[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p[0].ParameterType);
				m.Invoke(c, p.Length == 0 ? null : new[] { arg });
			}
			catch (Exception e)
			{
				Report(c, name, e);
			}
			return true;
		}

		internal static bool Deliver(GameObject go, string method, object value)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.components.ToList())
					received |= Call(c, method, value);
			return received;
		}

		static void Report(Component c, string where, Exception e)
		{
			if (e is TargetInvocationException t)
				e = t.InnerException;
			Console.WriteLine($"error in {c.GetType().Name}.{where}: {e.GetType().Name}: {e.Message}");
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time;
		/// <summary>
		/// Each frame counts as exactly timeScale/60 seconds (1/60 at scale 1), unlike Unity, which
		/// measures the real frame time.
		/// </summary>
		public static float deltaTime => timeScale / Engine.FramesPerSecond;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1280 by 720 here; Unity reports the actual screen or window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Holds what the start sets for the frame.</summary>
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static HashSet<string> buttons = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];
		/// <summary>The object clicked this frame: pressed and released on it.</summary>
		public static GameObject mouseTarget;
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// An unknown button gives false and an unknown axis gives 0 in this stub, unlike Unity,
		/// which throws for names not set up in its input settings.
		/// </summary>
		public static bool GetButton(string name) => buttons.Contains(name);
		public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int i) => touches[i];
	}

	/// <summary>Keeps the ints in memory for the run.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Unity keeps prefs on disk between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		/// <summary>Dropped and built anew by the start at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		/// <summary>
		/// Only prints quit and keeps running; Unity closes the player.
		/// </summary>
		public static void Quit() => Console.WriteLine("quit");
		/// <summary>
		/// Only prints the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Empty body; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 direction) { }
	}
}
