// Stand-in for the Unity engine's objects and components, with only the members that the game's
// scripts and the example host use. No engine runs here: the host lays out the scene, calls the
// scripts frame by frame and moves the rigid bodies.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
		bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// An active copy of the original's object, with fresh copies of its components, named
		/// "<name>(Clone)"; gives back the copy's object or the copy's component of the original's
		/// type.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform)
					continue;
				Component fresh = (Component)c.MemberwiseClone ();
				fresh.gameObject = copy;
				copy.components.Add (fresh);
			}
			return part != null ? copy.GetComponent (part.GetType ()) : copy;
		}

		public static void Destroy (Object o) {
			o.destroyed = true;
			GameObject.scene.Remove (o as GameObject);
		}
	}

	public class GameObject : Object {

		/// <summary>
		/// Every object in the scene, in the order that the host runs them.
		/// </summary>
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			scene.Add (this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public void SetActive (bool value) {
			if (active == value)
				return;
			active = value;
			SendMessage (value ? "OnEnable" : "OnDisable");
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (active)
				Call (c, "OnEnable", null);
			return c;
		}

		public Component GetComponent (Type type) {
			return components.Find (c => type.IsInstanceOfType (c));
		}

		/// <summary>
		/// Calls the method, private ones too, on every component that has it.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray ())
				Call (c, methodName, value);
		}

		static void Call (Component c, string methodName, object value) {
			MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new object[] { value });
		}

		public static GameObject Find (string name) {
			return scene.Find (g => g.active && g.name == name);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Collider collider {
			get { return (Collider)GetComponent (typeof(Collider)); }
		}

		public Component GetComponent (Type type) {
			return gameObject.GetComponent (type);
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>
		/// Turns the position about the point and the rotation alike, by angle degrees.
		/// </summary>
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class Camera : Behaviour {

		/// <summary>
		/// The first active camera in the scene.
		/// </summary>
		public static Camera main {
			get {
				GameObject g = GameObject.scene.Find (o => o.activeSelf && o.GetComponent (typeof(Camera)) != null);
				return g != null ? (Camera)g.GetComponent (typeof(Camera)) : null;
			}
		}

		/// <summary>
		/// A plain orthographic screen: a screen point is a world x, y, seen along +z from the
		/// camera's z.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (new Vector3 (position.x, position.y, transform.position.z), Vector3.forward);
		}
	}

	public struct Ray {

		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {

		public float distance;
	}

	/// <summary>
	/// A box of the set size, centred on the object's position.
	/// </summary>
	public class Collider : Component {

		public Vector3 size = new Vector3 (1, 1, 1);

		public bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			Vector3 centre = transform.position;
			float near = 0, far = maxDistance;
			bool met = Slab (centre.x, size.x, ray.origin.x, ray.direction.x, ref near, ref far)
				&& Slab (centre.y, size.y, ray.origin.y, ray.direction.y, ref near, ref far)
				&& Slab (centre.z, size.z, ray.origin.z, ray.direction.z, ref near, ref far);
			hit = new RaycastHit ();
			hit.distance = near;
			return met;
		}

		/// <summary>
		/// Narrows near..far to the part of the ray between the box's two faces on one axis.
		/// </summary>
		static bool Slab (float centre, float size, float origin, float direction, ref float near, ref float far) {
			if (direction == 0)
				return Math.Abs (origin - centre) <= size / 2;
			float a = (centre - size / 2 - origin) / direction, b = (centre + size / 2 - origin) / direction;
			near = Math.Max (near, Math.Min (a, b));
			far = Math.Min (far, Math.Max (a, b));
			return near <= far;
		}
	}

	public class Rigidbody : Component {

		public Vector3 velocity;

		/// <summary>
		/// One physics step of 0.02 s on a mass of 1.
		/// </summary>
		public void AddForce (Vector3 force) {
			velocity = velocity + force * 0.02f;
		}
	}

	public class Collision {

		public GameObject gameObject;
	}

	public class TextMesh : Component {

		public string text = "";
	}

	public class SpriteRenderer : Component {

		public Sprite sprite;
	}

	public class Sprite : Object {
	}
}
