// Plain stand-in for the Unity engine's objects (Object, GameObject, Component, Behaviour,
// MonoBehaviour), not the real UnityEngine: only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Instantiate here casts the original to GameObject, so passing a Component throws an
	/// InvalidCastException; Unity also accepts a Component and clones its whole object.
	/// </summary>
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null and is false, as in the engine.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (ReferenceEquals(a, b))
				return true;
			if (ReferenceEquals(a, null))
				return b.destroyed;
			if (ReferenceEquals(b, null))
				return a.destroyed;
			return false;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) {
			return Host.Clone((GameObject)original, null, null);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Host.Clone((GameObject)original, position, rotation);
		}
		// Takes effect at the end of the frame, or t seconds later.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (!ReferenceEquals(obj, null))
				Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		public static void DestroyImmediate(Object obj) { Host.Kill(obj); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.transform.root.gameObject.kept = true;
		}
		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in Host.objects.ToArray()) {
				Component found = Host.Live(go) ? go.GetComponent(type) : null;
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool kept;
		internal bool asset;
		/// <summary>
		/// Any string can be set as the tag in this stub; Unity rejects a tag that is not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			components.Add(new Transform { go = this });
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		// Each object is on or off by itself; SetActiveRecursively also sets its children.
		public bool active { get { return activeSelf; } set { Host.SetActive(this, value); } }
		public void SetActiveRecursively(bool state) {
			active = state;
			foreach (Transform child in transform)
				child.gameObject.SetActiveRecursively(state);
		}

		public Component AddComponent(Type componentType) { return Host.Add(this, componentType); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) {
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		// Depth first over this object and its active children.
		public T GetComponentInChildren<T>() where T : Component {
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}
		void Collect<T>(List<T> found) where T : Component {
			if (!activeSelf)
				return;
			foreach (Component c in components)
				if (!c.destroyed && c is T)
					found.Add((T)c);
			foreach (Transform child in transform)
				child.gameObject.Collect(found);
		}

		// Calls the method with this name, of any visibility, on every script of this object.
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Host.Call((MonoBehaviour)c, methodName, value);
		}

		/// <summary>
		/// The name is compared whole, so a path with slashes finds nothing here; Unity's
		/// GameObject.Find also accepts a hierarchy path.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Host.objects)
				if (go.name == name && Host.Live(go))
					return go;
			return null;
		}
	}

	public class Component : Object {
		internal GameObject go;
		internal bool awoken;

		public override string name { get { return go.name; } set { go.name = value; } }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public Renderer renderer { get { return go.renderer; } }
		public Animation animation { get { return go.animation; } }
		public Camera camera { get { return go.camera; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }

		// Called when the component comes to life (added to, cloned with or activated on its object).
		internal virtual void Woken() { }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				bool wasEnabled = isEnabled;
				isEnabled = value;
				// Setting enabled to false calls nothing in this stub; Unity calls OnDisable on
				// the script.
				if (value && !wasEnabled && this is MonoBehaviour && awoken && Host.Live(go))
					Host.Call((MonoBehaviour)this, "OnEnable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Both overloads return nothing here; Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(string methodName) {
			StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
		}
		public void StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); }
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
