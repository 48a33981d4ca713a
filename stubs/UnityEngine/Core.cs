// Stand-in for the Unity engine (UnityEngine): the objects, components and frame loop that the
// scripts call, with plain behaviour and no rendering or sound output. What would be seen or
// heard is recorded in Engine.events and Engine.screen so that the host can print it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
	public static implicit operator bool(Object o) { return !Gone(o); }
	public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : ReferenceEquals(a, b); }
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public override bool Equals(object o) { return o is Object u ? this == u : o == null && Gone(this); }
	public override int GetHashCode() { return base.GetHashCode(); }

	public static void Destroy(Object obj) { Destroy(obj, 0); }
	public static void Destroy(Object obj, float t) {
		if (obj) Engine.destroys.Add((Time.time + t, obj));
	}

	/// <summary>Clones the whole GameObject of original; references to its own objects point at the copies.</summary>
	public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
		// Awake on the copies waits for the next Frame here, unlike Unity, which calls Awake on an
		// active clone inside Instantiate.
		GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
		var map = new Dictionary<Object, Object>();
		GameObject copy = source.Clone(map);
		copy.name = source.name + "(Clone)";
		foreach (Object o in map.Values)
			for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object mapped))
						f.SetValue(o, mapped);
		copy.transform.parentT = null;
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		Engine.Event("created " + copy.name);
		return (T)map[original];
	}

	internal virtual Object Copy() { return (Object)MemberwiseClone(); }
}

public sealed class GameObject : Object {
	internal List<Component> components = new List<Component>();
	bool active = true;
	/// <summary>
	/// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not defined
	/// in the project.
	/// </summary>
	public string tag = "Untagged";
	public int layer;
	public Transform transform;

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
		Engine.Event("created " + name);
	}

	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get { return active; } }
	public bool activeInHierarchy { get { return active && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); } }

	public void SetActive(bool value) {
		if (active == value) return;
		active = value;
		Engine.Event((value ? "shown " : "hidden ") + name);
	}

	public Component AddComponent(Type type) {
		var c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}
	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

	/// <summary>The components of that type on this object and its children, active objects only.</summary>
	public Component[] GetComponentsInChildren(Type type) {
		if (!activeInHierarchy) return new Component[0];
		return components.Where(type.IsInstanceOfType)
			.Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren(type))).ToArray();
	}

	public static GameObject Find(string name) {
		return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public Animation animation { get { return GetComponent<Animation>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Light light { get { return GetComponent<Light>(); } }

	internal GameObject Clone(Dictionary<Object, Object> map) {
		var copy = (GameObject)Copy();
		map[this] = copy;
		copy.components = components.Select(c => (Component)(map[c] = c.Copy())).ToList();
		copy.transform.children = transform.children.Select(c => c.gameObject.Clone(map).transform).ToList();
		Engine.objects.Add(copy);
		return copy;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }
	public Animation animation { get { return GetComponent<Animation>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Light light { get { return GetComponent<Light>(); } }
}

public class Behaviour : Component {
	/// <summary>
	/// enabled is a plain field, so changing it sends no OnEnable or OnDisable, unlike Unity.
	/// </summary>
	public bool enabled = true;
	internal bool awake, started;
	internal override Object Copy() { var c = (Behaviour)base.Copy(); c.awake = c.started = false; return c; }
}

public class MonoBehaviour : Behaviour {
	/// <summary>Calls the named method (any access) time seconds later; each call is scheduled on its own.</summary>
	public void Invoke(string methodName, float time) {
		Engine.invokes.Add((Time.time + time, this, methodName));
	}
	/// <summary>Runs the routine at once up to its first yield, then resumes it on later frames.</summary>
	public void StartCoroutine(IEnumerator routine) {
		var r = new Engine.Routine { owner = this, body = routine };
		if (r.Advance()) Engine.routines.Add(r);
	}
	public static void print(object message) { Engine.Event("print " + message); }
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Transform : Component {
	internal Transform parentT;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	internal Quaternion localRotation = Quaternion.identity;

	public Transform parent {
		get { return parentT; }
		set {
			Vector3 p = position; Quaternion r = rotation;
			parentT?.children.Remove(this);
			parentT = value;
			value?.children.Add(this);
			position = p; rotation = r;
		}
	}
	public Vector3 position {
		get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
		set { localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
	}
	public Quaternion rotation {
		get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
		set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
	}
	public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

	public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
	public void Rotate(float x, float y, float z, Space relativeTo) {
		Quaternion q = Quaternion.Euler(x, y, z);
		rotation = relativeTo == Space.World ? q * rotation : rotation * q;
	}
	public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }
}

public enum Space { World, Self }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

public static class Time {
	/// <summary>
	/// Time advances a fixed 0.02 s per frame, so time is the frame count × 0.02. After 50 frames
	/// it reads 1.00, unlike Unity's measured frame time.
	/// </summary>
	public static float time { get { return Engine.frame * Engine.step; } }
	public static float deltaTime { get { return Engine.step; } }
}

/// <summary>
/// The engine's part that the host drives: the current scene's objects, one frame at a time, scene
/// loading, and what the frames showed (screen) and did (events).
/// </summary>
internal static class Engine {
	internal const float step = 0.02f;
	internal static int frame, loads;
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
	internal static List<Routine> routines = new List<Routine>();
	internal static List<(float due, Object obj)> destroys = new List<(float, Object)>();
	internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
	internal static List<string> events = new List<string>(), screen = new List<string>();
	internal static Action<int> buildScene;
	internal static bool building, quit;
	internal static Vector3? click;
	static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

	internal class Routine {
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal float resumeAt;
		internal int yieldedAt;
		internal bool Advance() {
			if (!body.MoveNext()) return false;
			resumeAt = Time.time + (body.Current is WaitForSeconds w ? w.seconds : 0);
			yieldedAt = frame;
			return true;
		}
	}

	internal static void Event(string text) { if (!building) events.Add(text); }

	internal static void LoadScene(int index) {
		foreach (GameObject o in objects.ToArray()) DestroyNow(o, false);
		objects.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear(); ignored.Clear();
		Application.loadedLevel = index;
		loads++;
		building = true;
		try { buildScene(index); } finally { building = false; }
		Event("scene loaded " + index);
	}

	static IEnumerable<Behaviour> Live() {
		return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<Behaviour>();
	}
	static bool Running(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

	/// <summary>Awake, Start, Update, due invokes and coroutines, physics, OnGUI, destroys, then a pending LoadLevel.</summary>
	internal static void Frame() {
		screen.Clear();
		foreach (Behaviour b in Live())
			if (!b.awake && b.gameObject.activeInHierarchy) { b.awake = true; Send(b, "Awake"); }
		foreach (Behaviour b in Live())
			if (!b.started && Running(b)) { b.started = true; Send(b, "Start"); }
		foreach (Behaviour b in Live())
			if (b.started && Running(b)) Send(b, "Update");
		foreach (var call in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList()) {
			invokes.Remove(call);
			if (call.target) Send(call.target, call.method);
		}
		foreach (Routine r in routines.ToList())
			if (r.yieldedAt < frame && r.resumeAt <= Time.time) {
				routines.Remove(r);
				// Only a destroyed owner ends a routine here, unlike Unity, which also stops
				// coroutines when their GameObject is deactivated.
				if (r.owner && Catch(r.owner, "coroutine", () => r.Advance())) routines.Add(r);
			}
		Physics.Step();
		foreach (Behaviour b in Live())
			if (b.started && Running(b)) Send(b, "OnGUI");
		foreach (var d in destroys.Where(d => d.due <= Time.time).ToList()) {
			destroys.Remove(d);
			DestroyNow(d.obj, true);
		}
		frame++;
		if (Application.pendingLevel >= 0) {
			int level = Application.pendingLevel;
			Application.pendingLevel = -1;
			LoadScene(level);
		}
	}

	static void DestroyNow(Object o, bool report) {
		if (!o) return;
		o.destroyed = true;
		if (o is GameObject go) {
			if (report) Event("destroyed " + go.name);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject, false);
			go.transform.parentT?.children.Remove(go.transform);
			objects.Remove(go);
		} else if (o is Component c) c.gameObject.components.Remove(c);
	}

	/// <summary>Calls the named message (any access) if the component has it; an error is reported and play goes on.</summary>
	internal static void Send(Component c, string message, params object[] args) {
		var key = (c.GetType(), message);
		if (!methods.TryGetValue(key, out MethodInfo m))
			methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null) Catch(c, message, () => m.Invoke(c, args));
	}

	static bool Catch(Component c, string where, Func<object> call) {
		try { return call() is true; }
		catch (Exception e) {
			if (e is TargetInvocationException) e = e.InnerException;
			Event("error in " + c.GetType().Name + "." + where + ": " + e.GetType().Name + " " + e.Message);
			return false;
		}
	}
}
}
