// Plain stand-in for the Unity engine's player loop, not the real UnityEngine and not part of its
// API: the host program calls Frame to play one frame, sets the input, and clears the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		// Input state set by the host: mouse button 0, axes and keys held.
		public static bool mouseButton;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		// Builds the named scene after a level load.
		public static Action<string> onLoadLevel;
		// What the scripts asked of the engine: clips played, addresses opened, quit, errors.
		public static readonly List<AudioClip> played = new List<AudioClip>();
		public static readonly List<string> opened = new List<string>();
		public static bool quit;
		public static readonly List<Exception> errors = new List<Exception>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static string pendingLevel;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		static int frameCount;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		// One frame: Start for new scripts, FixedUpdate, the physics step, Update, coroutines,
		// LateUpdate, then destroys and a pending level load.
		public static void Frame() {
			Input.Latch();
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts())
				if (Runs(script))
					Begin(script);
			// While time stands still no fixed step is played.
			if (Time.timeScale > 0f) {
				// Unity plays as many fixed steps per frame as the elapsed time calls for, which
				// can be none or several; here each frame with timeScale above zero plays exactly
				// one FixedUpdate and one physics step.
				Broadcast("FixedUpdate");
				Physics.Step();
			}
			Broadcast("Update");
			// A coroutine is dropped as soon as its script is disabled; in Unity, disabling a
			// script does not stop its coroutines, only deactivating its object or destroying the
			// script does.
			foreach (Routine routine in routines.ToArray())
				if (!Runs(routine.owner))
					routines.Remove(routine);
				else if (routine.frame < frameCount && Time.time >= routine.resumeAt && !Resume(routine))
					routines.Remove(routine);
			Broadcast("LateUpdate");
			foreach (KeyValuePair<Object, float> pair in destroys.ToArray())
				if (pair.Value <= Time.time) {
					destroys.Remove(pair);
					Kill(pair.Key);
				}
			if (pendingLevel != null) {
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.kept && !go.asset)
						Kill(go);
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
				if (onLoadLevel != null)
					onLoadLevel(Application.loadedLevelName);
			}
			frameCount++;
		}
		public static void Frame(int count) {
			for (int i = 0; i < count; i++)
				Frame();
		}

		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }
		public static void Focus(bool focused) { Broadcast("OnApplicationFocus", focused); }

		// Takes the object and its children out of the scene, as a prefab to instantiate.
		public static GameObject Prefab(GameObject go) {
			go.asset = true;
			return go;
		}

		// Clears the world and the engine's state between runs.
		public static void Reset() {
			foreach (GameObject go in objects.ToArray())
				Kill(go);
			destroys.Clear();
			routines.Clear();
			pendingLevel = null;
			frameCount = 0;
			Time.time = 0f;
			Time.timeScale = 1f;
			mouseButton = false;
			axes.Clear();
			keys.Clear();
			Input.Clear();
			Screen.width = 1024;
			Screen.height = 768;
			PlayerPrefs.ints.Clear();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Physics.Step(); // with no objects left, it forgets the contacts
			Application.loadedLevelName = "";
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.targetFrameRate = -1;
			onLoadLevel = null;
			played.Clear();
			opened.Clear();
			quit = false;
			errors.Clear();
		}

		internal static bool Live(GameObject go) {
			if (go.destroyed || !go.activeSelf)
				return false;
			for (Transform t = go.transform; t != null; t = t.parent)
				if (t.gameObject.asset)
					return false;
			return true;
		}
		static bool Runs(MonoBehaviour script) { return !script.destroyed && script.enabled && Live(script.gameObject); }

		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (Live(go))
					foreach (Component c in go.components)
						if (c is MonoBehaviour)
							scripts.Add((MonoBehaviour)c);
			return scripts;
		}
		static void Broadcast(string message, object value = null) {
			foreach (MonoBehaviour script in Scripts())
				if (Runs(script)) {
					Begin(script);
					Call(script, message, value);
				}
		}
		// Start, once, before a script's first other message.
		static void Begin(MonoBehaviour script) {
			if (!script.started) {
				script.started = true;
				Call(script, "Start", null);
			}
		}

		internal static MethodInfo Method(Type type, string name) {
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo found;
			if (!methods.TryGetValue(key, out found)) {
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1) {
							found = m;
							break;
						}
				methods[key] = found;
			}
			return found;
		}
		// A method with one parameter gets the value; errors are printed and the frame goes on.
		internal static object Call(MonoBehaviour script, string method, object value) {
			MethodInfo m = Method(script.GetType(), method);
			if (m == null)
				return null;
			try {
				return m.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			} catch (ArgumentException e) {
				Report(e);
			}
			return null;
		}
		static void Report(Exception e) {
			errors.Add(e);
			Console.Error.WriteLine(e);
		}

		// Runs to the first yield; null waits a frame, WaitForSeconds its time.
		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			if (Resume(routine))
				routines.Add(routine);
		}
		static bool Resume(Routine routine) {
			try {
				if (!routine.body.MoveNext())
					return false;
			} catch (Exception e) {
				Report(e);
				return false;
			}
			// Only WaitForSeconds is told apart: any other yielded value, such as a nested
			// coroutine or WaitForEndOfFrame, waits just one frame here, whereas Unity waits for
			// the nested coroutine to finish or for the end of the frame.
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = wait == null ? 0f : Time.time + wait.seconds;
			routine.frame = frameCount;
			return true;
		}

		internal static Component Add(GameObject go, Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (go.GetComponent(required.type) == null)
					Add(go, required.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.go = go;
			go.components.Add(c);
			if (Live(go))
				Wake(c);
			return c;
		}
		// Awake, then OnEnable, once the component is on an active object.
		static void Wake(Component c) {
			if (c.awoken || c.destroyed)
				return;
			c.awoken = true;
			c.Woken();
			MonoBehaviour script = c as MonoBehaviour;
			if (script != null) {
				Call(script, "Awake", null);
				if (script.enabled && !script.destroyed)
					Call(script, "OnEnable", null);
			}
		}
		internal static void SetActive(GameObject go, bool value) {
			bool wasActive = go.activeSelf;
			go.activeSelf = value;
			if (value && !wasActive && Live(go))
				foreach (Component c in go.components.ToArray())
					if (!c.awoken)
						Wake(c);
					else if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
						Call((MonoBehaviour)c, "OnEnable", null);
		}

		internal static void Kill(Object obj) {
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform)
					Kill(child.gameObject);
				go.transform.SetParent(null);
				foreach (Component c in go.components)
					c.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
			} else if (obj is Component && !(obj is Transform)) {
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}

		// Copies the object with its children and components; references into the copied tree
		// point at the copies.
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = Copy(original, null, map);
			root.name = original.name + "(Clone)";
			root.transform.position = position ?? original.transform.position;
			root.transform.rotation = rotation ?? original.transform.rotation;
			root.transform.localScale = original.transform.localScale;
			foreach (Object copy in map.Values)
				if (copy is Component)
					Remap((Component)copy, map);
			foreach (Object copy in map.Values)
				if (copy is GameObject && Live((GameObject)copy))
					foreach (Component c in ((GameObject)copy).components.ToArray())
						Wake(c);
			return root;
		}
		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(original.name);
			go.tag = original.tag;
			go.activeSelf = original.activeSelf;
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.SetParent(parent);
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			go.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
				if (!(c is Transform)) {
					Component copy = (Component)c.Copy();
					copy.go = go;
					copy.awoken = false;
					if (copy is MonoBehaviour)
						((MonoBehaviour)copy).started = false;
					go.components.Add(copy);
					map[c] = copy;
				}
			foreach (Transform child in original.transform)
				Copy(child.gameObject, go.transform, map);
			return go;
		}
		/// <summary>
		/// Only fields holding an Object or an array of them are remapped; a List of references
		/// keeps pointing at the originals, unlike Unity's Instantiate, which remaps serialized
		/// lists too.
		/// </summary>
		static void Remap(Component c, Dictionary<Object, Object> map) {
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(c);
					Object target;
					if (value is Object && map.TryGetValue((Object)value, out target))
						f.SetValue(c, target);
					else if (value is Object[]) {
						Object[] array = (Object[])((Object[])value).Clone();
						for (int i = 0; i < array.Length; i++)
							if (array[i] is Object && map.TryGetValue(array[i], out target))
								array[i] = target;
						f.SetValue(c, array);
					}
				}
		}
	}
}
