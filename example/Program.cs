// The start program: does the engine's part for the game in src/. It builds the scenes (Scenes.cs),
// starts with Splash, plays frames in simulated time and takes the player's typed commands, one a
// line: wait, click, press, release, call, touch, drag, key escape, show, quit (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public sealed class StartProgram
{
	readonly TextWriter output;
	int shown, errors;

	public StartProgram(TextWriter output, string prefsFile, string cloudFile)
	{
		this.output = output;
		PlayerPrefs.FilePath = prefsFile;
		GooglePlaySavedGames.FilePath = cloudFile;
		Engine.SceneBuilder = Scenes.Build;
		// Project settings: script execution order.
		Engine.ExecutionOrder["Database_Mgr"] = -200;
		Engine.ExecutionOrder["GameManager"] = -100;
		Engine.Start("Splash");
	}

	public static int Main(string[] args)
	{
		StartProgram program = new StartProgram(Console.Out, args.Length > 0 ? args[0] : "PlayerPrefs.json", args.Length > 1 ? args[1] : "Cloud.json");
		string line;
		while ((line = Console.ReadLine()) != null && program.Execute(line)) { }
		program.Stop();
		return 0;
	}

	/// <summary>The player leaves: Unity writes the prefs when the application quits.</summary>
	public void Stop()
	{
		PlayerPrefs.Save();
	}

	/// <summary>Runs one command; false once the program should stop.</summary>
	public bool Execute(string line)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		try
		{
			switch (w[0])
			{
				case "wait": Engine.Run(Number(w[1])); break;
				case "click": Send(w[1], "OnClick", null); break;
				case "press": Send(w[1], "OnPress", true); break;
				case "release": Send(w[1], "OnPress", false); break;
				case "call": Call(w[1], w[2], w.Length > 3 ? w[3] : null); break;
				case "touch": Drag(Number(w[1]), Number(w[2]), Number(w[1]), Number(w[2])); break;
				case "drag": Drag(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4])); break;
				case "key":
					if (w[1] != "escape") { output.WriteLine("unknown key " + w[1]); break; }
					Engine.Step(() => Input.SetKey(KeyCode.Escape));
					break;
				case "show": Show(); break;
				case "quit": return false;
				default: output.WriteLine("unknown command: " + line); break;
			}
		}
		catch (IndexOutOfRangeException) { output.WriteLine("missing argument: " + line); }
		catch (FormatException) { output.WriteLine("not a number: " + line); }
		return !Engine.QuitRequested;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	GameObject Find(string name)
	{
		GameObject go = Engine.SceneObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		if (go == null) output.WriteLine("no active object named " + name);
		return go;
	}

	/// <summary>NGUI's click or press: the message goes to the scripts on the touched object.</summary>
	void Send(string name, string message, object value)
	{
		GameObject go = Find(name);
		if (go != null) Engine.Step(() => go.SendMessage(message, value));
	}

	/// <summary>A button wired to a script's public method, as NGUI's On Click list calls it.</summary>
	void Call(string name, string method, string argument)
	{
		GameObject go = Find(name);
		if (go == null) return;
		foreach (Component c in go.GetComponents(typeof(Component)))
		{
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			if (m == null) continue;
			object[] args = m.GetParameters().Select(p => argument == null
				? (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)
				: Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			Engine.Step(() => m.Invoke(c, args));
			return;
		}
		output.WriteLine("no public method " + method + " on " + name);
	}

	/// <summary>A touch in screen pixels: Began, Moved along the way a few pixels a frame, Ended.</summary>
	static void Drag(float x1, float y1, float x2, float y2)
	{
		Engine.Step(() => Input.SetTouch(x1, y1, TouchPhase.Began));
		int steps = (int)Math.Ceiling(Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) / 4);
		for (int i = 1; i <= steps; i++)
		{
			float k = (float)i / steps;
			Engine.Step(() => Input.SetTouch(x1 + (x2 - x1) * k, y1 + (y2 - y1) * k, TouchPhase.Moved));
		}
		Engine.Step(() => Input.SetTouch(x2, y2, TouchPhase.Ended));
	}

	/// <summary>What is on the screen: the labels, what GUI.Label drew and what the stand-ins showed.</summary>
	void Show()
	{
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "== {0}, {1:0.0} s ==", Engine.LoadedScene, Time.time));
		float right = (float)Screen.width / Screen.height;
		foreach (GameObject go in Engine.SceneObjects)
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label == null || !go.activeInHierarchy || label.text.Length == 0) continue;
			Vector3 p = go.transform.position;
			if (Math.Abs(p.x) > right + 0.05f || Math.Abs(p.y) > 1.05f) continue;
			string parent = go.transform.parent == null ? "" : go.transform.parent.name + "/";
			output.WriteLine(parent + go.name + ": " + label.text.Replace("\n", " / "));
		}
		foreach (string text in Engine.GuiLabels) output.WriteLine("GUI: " + text);
		foreach (string text in Engine.Shown.Skip(shown)) output.WriteLine("shown: " + text);
		foreach (string error in Engine.Errors.Skip(errors)) output.WriteLine("script exception: " + error.Split('\n')[0]);
		shown = Engine.Shown.Count;
		errors = Engine.Errors.Count;
	}
}
