// The start: does the engine's part. It builds the named scene on the engine stand-in (stubs/) and runs
// frames from commands typed one a line on standard input; see README.md for the commands.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// No argument builds the story scene; the loop ends when input ends and ReadLine gives
		// null.
		Load(args.Length > 0 ? args[0] : "Storyscene");
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Load(string scene)
	{
		// Must be set before Engine.Load, which calls it to build the scene.
		Engine.BuildScene = Scenes.Build;
		Engine.Load(scene);
	}

	public static void Run(string line)
	{
		// Empty entries are dropped, so runs of spaces act as one separator and a blank line does
		// nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// Only live objects are found, so click and send on an inactive object, such as one under
		// an inactive menu, report it as missing.
		GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
		switch (w[0])
		{
			case "wait":
				// Seconds become frames at 60 a second, rounded: wait 0.5 runs 30 frames, and wait
				// 0.01 rounds 0.6 up to one frame.
				Frames((int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * Engine.FramesPerSecond));
				break;
			case "click":
				if (target == null)
					Console.WriteLine("no live object " + w[1]);
				else
				{
					Input.mouseTarget = target;
					Frames(1);
				}
				break;
			case "touch":
				var at = new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
				// A tap lasts two frames, held then released, and the touch list is then emptied
				// so later frames see no finger.
				Input.touches = new[] { new Touch { position = at, phase = TouchPhase.Stationary } };
				Frames(1);
				Input.touches = new[] { new Touch { position = at, phase = TouchPhase.Ended } };
				Frames(1);
				Input.touches = new Touch[0];
				break;
			case "key":
				Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
				Frames(1);
				Input.keys.Clear();
				break;
			case "axis":
				// Runs no frame; the axis keeps its value until set again, while keys and buttons
				// are held for one frame only.
				Input.axes[w[1]] = float.Parse(w[2], CultureInfo.InvariantCulture);
				break;
			case "button":
				Input.buttons.Add(w[1]);
				Frames(1);
				Input.buttons.Clear();
				break;
			case "pref":
				PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
				break;
			case "send":
				if (target == null)
					Console.WriteLine("no live object " + w[1]);
				else
					target.SendMessage(w[2], w.Length > 3 ? Value(w[3]) : null);
				break;
			case "show":
				Show(GameObject.all.FirstOrDefault(g => g.name == w[1]));
				break;
			case "draws":
				foreach (var d in GUI.draws)
					Console.WriteLine($"draw {d.texture} at {d.rect} alpha {d.alpha:0.##}");
				break;
			default:
				Console.WriteLine("unknown command " + w[0]);
				break;
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	static object Value(string s)
	{
		// The order decides the type: 3 gives an int, 3.5 a float, true a bool, and anything else
		// stays a string.
		if (int.TryParse(s, out int i))
			return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
			return f;
		if (bool.TryParse(s, out bool b))
			return b;
		return s;
	}

	static void Show(GameObject go)
	{
		if (go == null)
		{
			Console.WriteLine("no object");
			return;
		}
		Console.WriteLine($"{go.name} {(go.activeInHierarchy ? "live" : "not live")} tag {go.tag} position {go.transform.position} rotation {go.transform.eulerAngles}");
		// Skip(1) passes over the Transform, which the GameObject constructor always adds first.
		foreach (Component c in go.components.Skip(1))
		{
			var fields = Engine.OwnFields(c.GetType()).Where(f => !f.FieldType.IsGenericType);
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + " " + Text(f.GetValue(c)))));
		}
	}

	static string Text(object value)
	{
		if (value is IList list && !(value is string))
			return "[" + string.Join(" ", list.Cast<object>().Select(Text)) + "]";
		return value == null || value is UnityEngine.Object o && !o ? "none" : value.ToString();
	}
}
