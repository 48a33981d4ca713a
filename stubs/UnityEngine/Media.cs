// Stand-in for the Unity engine's GUI, input, settings, application, sound and animation: what a
// frame draws goes to Engine.screen, and what would be heard or done outside goes to Engine.events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public class Texture : Object {
	public int width, height;
}
public class Texture2D : Texture {
	public Texture2D(int width, int height) { this.width = width; this.height = height; }
}
public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

public class GUIStyle {
	internal string name;
	public int fontSize;
	public float fixedWidth, fixedHeight;
	internal GUIStyle(string name) { this.name = name; }
}
public class GUISkin : Object {
	public GUIStyle[] customStyles;
	public GUIStyle horizontalSlider = new GUIStyle("horizontalSlider"), horizontalSliderThumb = new GUIStyle("horizontalSliderThumb");
}

public static class GUI {
	public static GUISkin skin;
	/// <summary>A null texture is skipped, as the engine warns and goes on.</summary>
	public static void DrawTexture(Rect position, Texture image) {
		if (image) Engine.screen.Add("texture " + image.name + " " + position);
	}
	/// <summary>
	/// The scale mode is dropped, so every image is logged as if stretched to the rect; Unity fits
	/// or crops it by the mode.
	/// </summary>
	public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
	public static bool Button(Rect position, string text, GUIStyle style) {
		// The style only lends its name as the label of a button with empty text; Unity draws with
		// the style instead.
		return Button(position, text == "" ? style.name : text);
	}
	public static bool Button(Rect position, Texture image, GUIStyle style) {
		return Button(position, image ? image.name : style.name);
	}
	/// <summary>True on the frame of a click inside the rect; the first button that takes a click uses it.</summary>
	static bool Button(Rect position, string label) {
		Engine.screen.Add("button \"" + label + "\" " + position);
		if (Engine.click == null || !position.Contains(Engine.click.Value)) return false;
		Engine.click = null;
		return true;
	}
	public static void Label(Rect position, string text, GUIStyle style) {
		Engine.screen.Add("label \"" + text + "\" " + position);
	}
}

public class GUIText : Behaviour { }

public static class Screen {
	public static int width { get; internal set; }
	public static int height { get; internal set; }
}

public enum KeyCode { None, Escape, F }

public static class Input {
	internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
	internal static bool mouseHeld;
	/// <summary>In pixels, origin bottom left.</summary>
	public static Vector3 mousePosition { get; internal set; }
	public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	public static bool GetKey(KeyCode key) { return held.Contains(key); }
	public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
}

/// <summary>Settings by key; Save writes them to the file at path, which the next start reads.</summary>
public static class PlayerPrefs {
	static Dictionary<string, string> strings = new Dictionary<string, string>();
	static Dictionary<string, int> ints = new Dictionary<string, int>();
	internal static string path;

	internal static void Load(string file) {
		path = file;
		strings.Clear(); ints.Clear();
		if (file == null || !File.Exists(file)) return;
		foreach (string[] p in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
			if (p[0] == "i") ints[p[1]] = int.Parse(p[2]); else strings[p[1]] = p[2];
	}
	public static string GetString(string key) { return strings.TryGetValue(key, out string v) ? v : ""; }
	public static void SetString(string key, string value) { strings[key] = value; }
	public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
	public static void SetInt(string key, int value) { ints[key] = value; }
	public static void Save() {
		if (path != null)
			File.WriteAllLines(path, strings.Select(p => "s\t" + p.Key + "\t" + p.Value).Concat(ints.Select(p => "i\t" + p.Key + "\t" + p.Value)));
	}
}

public enum RuntimePlatform { Android }

public static class Application {
	internal static int pendingLevel = -1;
	public static int loadedLevel { get; internal set; }
	/// <summary>
	/// Always reports Android, whatever the machine, where Unity reports the platform it runs on.
	/// </summary>
	public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
	/// <summary>At the end of the frame the scene's objects go and the scene at that build index is built.</summary>
	public static void LoadLevel(int index) { pendingLevel = index; }
	public static void Quit() { Engine.quit = true; Engine.Event("quit"); }
	public static void OpenURL(string url) { Engine.Event("url opened " + url); }
}

public static class AudioListener {
	static float level = 1;
	public static float volume {
		get { return level; }
		set { if (value != level) Engine.Event("listener volume " + value); level = value; }
	}
}

public class AudioClip : Object {
	public float length { get; internal set; }
	internal AudioClip(string name, float length) { this.name = name; this.length = length; }
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public float volume = 1, minDistance = 1;
	float playingUntil = -1;
	/// <summary>True while a clip that it played, one-shots included, has not ended, as on the engine.</summary>
	public bool isPlaying { get { return Time.time < playingUntil; } }
	public void Play() { if (clip) Sound(clip); }
	public void PlayOneShot(AudioClip clip) { Sound(clip); }
	/// <summary>
	/// The volume scale is dropped.
	/// </summary>
	public void PlayOneShot(AudioClip clip, float volumeScale) { Sound(clip); }
	void Sound(AudioClip clip) {
		if (clip) playingUntil = Math.Max(playingUntil, Time.time + clip.length);
		Played(clip);
	}
	/// <summary>
	/// Only logs the sound: the position is ignored and no object is made, whereas Unity creates a
	/// temporary object that plays the clip there.
	/// </summary>
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Played(clip); }
	static void Played(AudioClip clip) {
		if (clip) Engine.Event("sound " + clip.name + (AudioListener.volume == 0 ? " (listener muted)" : ""));
	}
}

public static class Resources {
	/// <summary>The placeholder image shipped under Resources/ by that name, or null.</summary>
	public static Object Load(string path, Type systemTypeInstance) {
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
		if (!systemTypeInstance.IsAssignableFrom(typeof(Texture2D)) || !File.Exists(file)) return null;
		byte[] png = File.ReadAllBytes(file);
		return new Texture2D(BigEndian(png, 16), BigEndian(png, 20)) { name = path };
	}
	static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
}

public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

public class AnimationClip : Object {
	public float length { get; internal set; }
	internal AnimationClip(string name, float length) { this.name = name; this.length = length; }
}

public class AnimationState {
	public WrapMode wrapMode;
	public int layer;
	public float speed = 1;
	internal AnimationClip clip;
	internal float startedAt;
	internal bool playing;
	/// <summary>Playing until the clip's length over its speed has passed, unless it loops.</summary>
	internal bool IsPlaying { get { return playing && (wrapMode == WrapMode.Loop || Time.time < startedAt + clip.length / speed); } }
}

public class Animation : Behaviour {
	Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
	/// <summary>The clip played automatically when the component starts.</summary>
	internal AnimationClip clip;

	internal void AddClip(AnimationClip c) { states[c.name] = new AnimationState { clip = c }; }
	public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }
	/// <summary>
	/// Other states keep playing, unlike Unity, whose Play by default stops the animations in the
	/// same layer.
	/// </summary>
	public bool Play(string animation) {
		AnimationState s = this[animation];
		if (s == null) return false;
		s.playing = true;
		s.startedAt = Time.time;
		return true;
	}
	public void Stop() { foreach (AnimationState s in states.Values) s.playing = false; }
	public void Stop(string name) { if (this[name] != null) this[name].playing = false; }
	public bool IsPlaying(string name) { return this[name] != null && this[name].IsPlaying; }
	public bool isPlaying { get { return states.Values.Any(s => s.IsPlaying); } }
	internal IEnumerable<string> Playing { get { return states.Keys.Where(IsPlaying); } }

	void Start() { if (clip) Play(clip.name); }
	internal override Object Copy() {
		var copy = (Animation)base.Copy();
		copy.states = states.ToDictionary(p => p.Key, p => new AnimationState { clip = p.Value.clip, wrapMode = p.Value.wrapMode, layer = p.Value.layer, speed = p.Value.speed });
		return copy;
	}
}

public class Renderer : Component {
	public bool enabled = true;
}
public class Light : Behaviour { }

public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0 }

public static class Handheld {
	/// <summary>
	/// Empty body: the style is not kept, so StartActivityIndicator logs the same whatever was set.
	/// </summary>
	public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
	public static void StartActivityIndicator() { Engine.Event("activity indicator started"); }
}

public class AndroidJavaClass { }
public class AndroidJavaObject { }
}
