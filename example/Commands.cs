using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The typed commands, one a line, turned into what a player and the engine's physics would give
/// the game: taps, keys, the steering axis, a drag around the wheel, waits, driving and hits.
/// </summary>
public static class Commands
{
	public const string Help = "tap NAME | key KEY | axis VALUE | drag DEGREES | wait SECONDS | drive STOP | hit NAME | send NAME MESSAGE | look NAME | show";

	public static void Run(string line)
	{
		string[] word = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word[0].StartsWith("#"))
			return;
		try
		{
			switch (word[0])
			{
				case "tap": Tap(Find(word[1])); break;
				case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), word[1])); break;
				case "axis": EngineHost.Horizontal = Number(word[1]); break;
				case "drag": Drag(Number(word[1])); break;
				case "wait": EngineHost.Wait(Number(word[1])); break;
				case "drive": Drive(Find(word[1])); break;
				case "hit": Bus().SendMessage("OnCollisionEnter", new Collision { collider = Find(word[1]).GetComponent<Collider>() }); EngineHost.Step(); break;
				case "send": Find(word[1]).SendMessage(word[2]); EngineHost.Step(); break;
				case "look": Look(Find(word[1])); break;
				case "show": Show(); break;
				default: EngineHost.Print("commands: " + Help); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is FormatException || e is InvalidOperationException)
		{
			EngineHost.Print("? " + line + ": " + e.Message);
		}
	}

	// Any object of the scene, shown or hidden.
	public static GameObject Find(string name)
	{
		GameObject found = EngineHost.Objects.FirstOrDefault(o => o.name == name);
		if (found == null)
			throw new ArgumentException("no object named " + name + " in " + Application.loadedLevelName);
		return found;
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Bus()
	{
		GameObject bus = GameObject.FindWithTag("car");
		if (bus == null)
			throw new InvalidOperationException("no bus is shown");
		return bus;
	}

	// The tapping cameras look at world (x, y) from screen pixel (x, y).
	static void Tap(GameObject target)
	{
		if (!target.activeInHierarchy)
			throw new InvalidOperationException(target.name + " is hidden");
		Vector2 at = target.transform.position;
		Pointer(at, true, TouchPhase.Began);
		Pointer(at, false, TouchPhase.Ended);
		EngineHost.Touches = new Touch[0];
	}

	static void Key(KeyCode key)
	{
		EngineHost.Keys.Add(key);
		EngineHost.Step();
		EngineHost.Keys.Remove(key);
	}

	// Turns a finger (on a phone) or the mouse (in the editor) around the steering wheel by the
	// given degrees, clockwise when positive, 5 degrees a frame, starting from its top, then lets go.
	static void Drag(float degrees)
	{
		Vector2 centre = new Vector2(Utils.getX(40) + Utils.getX(128) / 2, Screen.height - Utils.getY(330) - Utils.getX(128) / 2);
		int steps = (int)Math.Abs(degrees / 5);
		for (int i = 0; i <= steps; i++)
		{
			double angle = (90 - Math.Sign(degrees) * 5 * i) * Math.PI / 180;
			Pointer(new Vector2(centre.x + 60 * (float)Math.Cos(angle), centre.y + 60 * (float)Math.Sin(angle)), true, i == 0 ? TouchPhase.Began : TouchPhase.Moved);
		}
		Pointer(EngineHost.MousePosition, false, TouchPhase.Ended);
		EngineHost.Touches = new Touch[0];
	}

	// One frame of the pointer: the mouse, and on a phone the touch the engine turns into it.
	static void Pointer(Vector2 at, bool held, TouchPhase phase)
	{
		EngineHost.MousePosition = at;
		EngineHost.MouseHeld = held;
		bool editor = EngineHost.Platform == RuntimePlatform.OSXEditor || EngineHost.Platform == RuntimePlatform.WindowsEditor;
		EngineHost.Touches = editor ? new Touch[0] : new[] { new Touch { position = at, phase = phase } };
		EngineHost.Step();
	}

	// Moves the bus above the stop, as driving there would, for one frame; a held (kinematic)
	// bus doesn't move.
	static void Drive(GameObject stop)
	{
		GameObject bus = Bus();
		if (bus.GetComponent<Rigidbody>().isKinematic)
			throw new InvalidOperationException("the bus is held");
		bus.transform.position = stop.transform.position + Vector3.up;
		EngineHost.Step();
	}

	static void Look(GameObject o)
	{
		EngineHost.Print(o.name + ": " + (o.activeInHierarchy ? "shown" : "hidden") + " at " + o.transform.position + (o.tag == "Untagged" ? "" : ", tag " + o.tag));
		foreach (Component c in o.GetComponents<Component>())
		{
			string fields = string.Join(" ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Text(f.GetValue(c))));
			EngineHost.Print("  " + c.GetType().Name + " " + fields);
		}
	}

	static void Show()
	{
		EngineHost.Print("prefs: " + string.Join(" ", EngineHost.Prefs.Select(p => p.Key + "=" + p.Value)));
		EngineHost.Print("Constants: " + string.Join(" ", new[] { "SnakeSelection", "LevelCount", "TimeForWave", "isaccelerometeractive", "isRainActive", "isGamePaused", "isGameOver", "RateUsCounter" }
			.Select(n => n + "=" + Text(typeof(Constants).GetField(n).GetValue(null)))) + " timeScale=" + Text(Time.timeScale));
		foreach (var level in Constants.GetGuns())
			EngineHost.Print("guns of level " + level.Key + ": " + string.Join(" ", level.Value.Select(g => g.Key + "=" + g.Value)));
	}

	static string Text(object value)
	{
		if (value == null)
			return "none";
		if (value is float)
			return ((float)value).ToString("0.##", CultureInfo.InvariantCulture);
		if (value is UnityEngine.Object)
			return ((UnityEngine.Object)value).name;
		if (value is Array)
			return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Text)) + "]";
		return value.ToString();
	}
}
