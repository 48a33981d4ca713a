// The example: plays the engine's part for the game's scripts. It builds the scene at a build
// index, runs frames on typed commands and prints what the screen shows and what happened.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {

	/// <summary>Loads the scene at that index with the settings in prefsFile (none when null) and runs its first frame.</summary>
	public static string Start(int scene, string prefsFile) {
		Screen.width = 1280;
		Screen.height = 720;
		Engine.frame = 0;
		Engine.quit = false;
		Engine.events.Clear();
		AudioListener.volume = 1;
		PlayerPrefs.Load(prefsFile);
		Engine.buildScene = Scenes.Build;
		AdController.AdRequested -= AdRequested;
		AdController.AdRequested += AdRequested;
		Engine.LoadScene(scene);
		return Frames(1);
	}

	static void AdRequested(string section, int type) { Engine.Event("ad requested: section " + section + ", type " + type); }

	/// <summary>
	/// click X Y (GUI pixels, origin top left), press KEY, hold KEY SECONDS, wait SECONDS, where NAME.
	/// A click or press takes one frame and the next shows its result.
	/// </summary>
	public static string Run(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		KeyCode key = KeyCode.None;
		float x, y, s = 0;
		if (w.Length == 3 && w[0] == "click" && float.TryParse(w[1], out x) && float.TryParse(w[2], out y)) {
			Engine.click = new Vector3(x, y, 0);
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.mouseHeld = true;
			return Frames(2);
		}
		if (w.Length >= 2 && (w[0] == "press" || w[0] == "hold") && Enum.TryParse(w[1], true, out key) && key != KeyCode.None && (w.Length == 2 || float.TryParse(w[2], out s))) {
			Input.down.Add(key);
			Input.held.Add(key);
			return w[0] == "hold" && w.Length == 3 ? Frames(Count(s), Count(s)) : Frames(2, 1);
		}
		if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], out s)) return Frames(Count(s));
		if (w.Length == 2 && w[0] == "where") return Where(w[1]);
		return "commands: click X Y | press KEY | hold KEY SECONDS | wait SECONDS | where NAME (keys: Escape, F)\n";
	}

	static int Count(float seconds) { return Math.Max(1, (int)Math.Round(seconds / Engine.step)); }

	static string Frames(int count, int held = 0) {
		int loads = Engine.loads;
		for (int i = 0; i < count && !Engine.quit; i++) {
			Engine.Frame();
			Engine.click = null;
			Input.mouseHeld = false;
			Input.down.Clear();
			if (i + 1 >= held) Input.held.Clear();
		}
		if (Engine.loads != loads && !Engine.quit) Engine.Frame();
		var text = new StringWriter();
		text.WriteLine("[time " + Time.time.ToString("0.00") + ", scene " + Application.loadedLevel + "]");
		foreach (string s in Engine.screen) text.WriteLine("  " + s);
		Camera eye = Camera.main;
		if (eye != null && Physics.Raycast(eye.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out RaycastHit hit))
			text.WriteLine("  centre of view: " + hit.collider.gameObject.name + " (" + hit.collider.tag + ") at " + Vector3.Distance(eye.transform.position, hit.point).ToString("0.0"));
		foreach (var e in Engine.events.GroupBy(e => e))
			text.WriteLine("  * " + e.Key + (e.Count() > 1 ? " (x" + e.Count() + ")" : ""));
		Engine.events.Clear();
		return text.ToString();
	}

	/// <summary>Where a named object is, whether it is active, and its components' state.</summary>
	static string Where(string name) {
		GameObject o = Engine.objects.FirstOrDefault(g => g.name == name);
		if (o == null) return name + ": not in the scene\n";
		var text = new StringWriter();
		text.WriteLine(name + " at " + o.transform.position + " facing " + o.transform.rotation.eulerAngles + (o.activeInHierarchy ? ", active" : ", inactive"));
		foreach (Component c in o.components.Where(c => !(c is Transform))) {
			text.Write("  " + c.GetType().Name + (c is Behaviour b ? (b.enabled ? " on" : " off") : ""));
			if (c is Camera cam) text.Write(", field of view " + cam.fieldOfView);
			if (c is Animation a) text.Write(", playing " + string.Join(" ", a.Playing));
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(f => f.FieldType.IsPrimitive))
				text.Write(", " + f.Name + " " + f.GetValue(null));
			text.WriteLine();
		}
		return text.ToString();
	}

	static void Main(string[] args) {
		string prefs = Environment.GetEnvironmentVariable("PREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "prefs.txt");
		Console.Write(Start(args.Length > 0 ? int.Parse(args[0]) : 0, prefs));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0) Console.Write("> " + line + "\n" + Run(line.Trim()));
	}
}
