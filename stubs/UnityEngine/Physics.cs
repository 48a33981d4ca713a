// Stand-in for the Unity engine's physics and camera: every collider is a sphere about its
// object's position; non-kinematic bodies move by their velocity each frame without passing
// through a collider, and the first touch is sent as OnCollisionEnter to both objects.
using System;
using System.Linq;

namespace UnityEngine {

[Flags]
public enum RigidbodyConstraints {
	None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
	FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
	FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public bool isKinematic;
	public RigidbodyConstraints constraints;
	public Vector3 position { get { return transform.position; } set { transform.position = value; } }
	/// <summary>A force over one step of unit mass.</summary>
	public void AddForce(Vector3 force) { velocity = velocity + force * Time.deltaTime; }
	public void MovePosition(Vector3 position) { transform.position = position; }
}

public class Collider : Component {
	public bool enabled = true;
	internal float radius = 0.5f;
	internal bool Solid { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
}
public class CapsuleCollider : Collider { }
public class CharacterController : Collider { }

public class Collision {
	public GameObject gameObject;
}

public struct RaycastHit {
	public Vector3 point;
	public Collider collider;
}

public static class Physics {
	public static void IgnoreCollision(Collider a, Collider b) { Engine.ignored.Add((a, b)); Engine.ignored.Add((b, a)); }

	/// <summary>The nearest collider on the ray, skipping layer 2 (Ignore Raycast) and any the ray starts in.</summary>
	public static bool Raycast(Ray ray, out RaycastHit hit) {
		hit = default(RaycastHit);
		float best = float.MaxValue;
		foreach (Collider c in Colliders()) {
			if (c.gameObject.layer == 2) continue;
			float t = Enter(ray.origin, ray.direction, c.transform.position, c.radius, float.MaxValue);
			if (t < best) { best = t; hit.collider = c; hit.point = ray.origin + ray.direction * t; }
		}
		return hit.collider != null;
	}

	static Collider[] Colliders() {
		return Engine.objects.SelectMany(o => o.components).OfType<Collider>().Where(c => c.Solid).ToArray();
	}

	/// <summary>How far along dir (in its units, up to limit) a point from p first enters the sphere; MaxValue if it does not or starts inside.</summary>
	static float Enter(Vector3 p, Vector3 dir, Vector3 centre, float radius, float limit) {
		Vector3 m = p - centre;
		float a = Vector3.Dot(dir, dir), b = Vector3.Dot(m, dir), c = Vector3.Dot(m, m) - radius * radius;
		if (c <= 0 || a == 0) return float.MaxValue;
		float disc = b * b - a * c;
		if (disc < 0) return float.MaxValue;
		float t = (-b - (float)Math.Sqrt(disc)) / a;
		return t >= 0 && t <= limit ? t : float.MaxValue;
	}

	internal static void Step() {
		var colliders = Colliders();
		foreach (Rigidbody body in Engine.objects.SelectMany(o => o.components).OfType<Rigidbody>().ToArray()) {
			if (body.destroyed || body.isKinematic || !body.gameObject.activeInHierarchy) continue;
			Vector3 v = body.velocity;
			if ((body.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((body.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((body.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			Vector3 move = v * Time.deltaTime;
			if (move.magnitude == 0) continue;
			Collider own = body.collider, other = null;
			float first = float.MaxValue;
			if (own != null && own.Solid)
				foreach (Collider c in colliders)
					if (c.gameObject != body.gameObject && c.Solid && !Engine.ignored.Contains((own, c))) {
						float t = Enter(body.position, move, c.transform.position, c.radius + own.radius, 1);
						if (t < first) { first = t; other = c; }
					}
			if (other == null) { body.position = body.position + move; continue; }
			body.position = body.position + move * first;
			body.velocity = new Vector3();
			Touch(body.gameObject, other.gameObject);
			Touch(other.gameObject, body.gameObject);
		}
	}

	static void Touch(GameObject self, GameObject other) {
		foreach (MonoBehaviour script in self.components.OfType<MonoBehaviour>().ToArray())
			Engine.Send(script, "OnCollisionEnter", new Collision { gameObject = other });
	}
}

public class Camera : Behaviour {
	public float fieldOfView = 60;
	/// <summary>The enabled camera on an active object tagged MainCamera.</summary>
	public static Camera main {
		get {
			return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
				.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		}
	}
	/// <summary>The ray from the camera through a viewport point; (0.5, 0.5) is the camera's forward.</summary>
	public Ray ViewportPointToRay(Vector3 position) {
		float h = (float)Math.Tan(fieldOfView * Math.PI / 360), aspect = (float)Screen.width / Screen.height;
		var local = new Vector3((position.x - 0.5f) * 2 * h * aspect, (position.y - 0.5f) * 2 * h, 1);
		return new Ray(transform.position, transform.rotation * local);
	}
}

public static class LayerMask {
	public static int NameToLayer(string layerName) {
		return layerName == "Default" ? 0 : layerName == "Ignore Raycast" ? 2 : -1;
	}
}

public static class Debug {
	public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
}
}
