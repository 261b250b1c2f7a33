// Stand-in for Unity: the engine's static services (time, input, log, gizmos, physics, screen,
// resources, application) and, in Host, its player loop, written from the scripts' calls and Unity's
// documented behaviour. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Not Unity API: the engine's own part that the host program drives. It holds the loaded objects,
	/// loads scenes from the builders registered in Scenes, and runs one frame at a time: Start for new
	/// behaviours, FixedUpdate and physics, Update, due Invokes, LateUpdate, OnDrawGizmos, then the
	/// frame's destroys and scene load.
	/// </summary>
	public static class Host {
		public const float FrameTime = 1 / 60f;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool Quitting;
		public static int FrameCount { get; private set; }
		internal static string activeScene, sceneToLoad;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly HashSet<string> logged = new HashSet<string>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading;

		/// <summary>Marks go as a prefab, kept out of the scene, and registers it as a Resource under path.</summary>
		public static GameObject Prefab(GameObject go, string path = null) {
			go.prefab = true;
			if (path != null)
				Resources.prefabs[path] = go;
			return go;
		}

		internal static IEnumerable<GameObject> Live() =>
			objects.Where(g => !g.destroyed && !g.transform.root.gameObject.prefab && g.activeInHierarchy);
		static List<MonoBehaviour> Running() =>
			Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && b.started).ToList();

		/// <summary>Unloads every object not kept by DontDestroyOnLoad and runs the scene's builder.</summary>
		public static void Load(string name) {
			if (!Scenes.TryGetValue(name, out Action build)) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject g in objects.ToList())
				if (!g.transform.root.gameObject.kept) {
					if (g.transform.root.gameObject.prefab)
						objects.Remove(g);
					else
						Kill(g);
				}
			Physics.touching.Clear();
			logged.Clear();
			activeScene = name;
			loading = true;
			build();
			loading = false;
			foreach (MonoBehaviour b in toAwake)
				Awake(b);
			toAwake.Clear();
		}

		/// <summary>Runs one frame with these keys held.</summary>
		public static void Frame(params KeyCode[] held) {
			Input.Next(held);
			FrameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && !b.started)) {
				Awake(b);
				b.started = true;
				Send(b, "Start");
			}
			if (Time.timeScale > 0) {
				Running().ForEach(b => Send(b, "FixedUpdate"));
				Physics.Step();
			}
			Running().ForEach(b => Send(b, "Update"));
			foreach (var call in invokes.Where(i => i.at <= Time.time).ToList()) {
				invokes.Remove(call);
				if (call.behaviour != null)
					Send(call.behaviour, call.method);
			}
			Running().ForEach(b => Send(b, "LateUpdate"));
			Gizmos.Drawn.Clear();
			Object.FindObjectsOfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnDrawGizmos"));
			foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) {
				doomed.Remove(d);
				Kill(d.obj);
			}
			if (sceneToLoad != null) {
				string name = sceneToLoad;
				sceneToLoad = null;
				Load(name);
			}
		}

		internal static void Created(MonoBehaviour b) {
			if (loading)
				toAwake.Add(b);
			else
				Awake(b);
		}

		static void Awake(MonoBehaviour b) {
			if (b.awoken || b.destroyed || b.gameObject.transform.root.gameObject.prefab || !b.gameObject.activeInHierarchy)
				return;
			b.awoken = true;
			Send(b, "Awake");
		}

		/// <summary>Calls the script's method of that name, if it has one; an exception is logged and the loop goes on.</summary>
		internal static void Send(MonoBehaviour b, string message, params object[] args) {
			if (!methods.TryGetValue((b.GetType(), message), out MethodInfo method))
				methods[(b.GetType(), message)] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke(b, method.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				string report = e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (in " + b.GetType().Name + "." + message + ")";
				if (logged.Add(report))
					Console.Error.WriteLine(report);
			}
		}

		internal static void Destroy(Object obj, float delay) => doomed.Add((obj, Time.time + delay));

		static void Kill(Object obj) {
			if (obj == null)
				return;
			if (obj is GameObject g) {
				foreach (Transform child in g.transform.children.ToList())
					Kill(child.gameObject);
				g.transform.Detach();
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
			} else if (obj is Component c) {
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		/// <summary>
		/// Copies the object with its components and children, named "X(Clone)"; references inside the copy
		/// to the original's own parts point at the copy's. The copy's behaviours wake at once.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position ?? original.transform.position;
			copy.transform.rotation = rotation ?? original.transform.rotation;
			foreach (Component c in map.Values.OfType<MonoBehaviour>())
				for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object own))
							f.SetValue(c, own);
			foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour>())
				Created(b);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform))) {
				Component own = c.Copy();
				own.gameObject = copy;
				copy.components.Add(own);
				map[c] = own;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public static class Time {
		/// <summary>The frame's time times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Tab, Escape, Alpha1, Alpha2, Alpha3, A, C, D, E, Q, S, W, X, Z, UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		internal static void Next(IEnumerable<KeyCode> keys) {
			before = held;
			held = new HashSet<KeyCode>(keys);
		}
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
		/// <summary>-1, 0 or 1 from the keys of the two axes that Unity sets up by default.</summary>
		public static float GetAxis(string axisName) => axisName switch {
			"Horizontal" => Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow),
			"Vertical" => Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow),
			_ => throw new ArgumentException("Input Axis " + axisName + " is not setup."),
		};
		static float Axis(KeyCode key, KeyCode arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
	}

	/// <summary>Writes to standard error, the player's log.</summary>
	public static class Debug {
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
		/// <summary>Draws only in the editor's scene view, which the player doesn't have.</summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class Gizmos {
		public static Color color = Color.white;
		/// <summary>Not Unity API: what OnDrawGizmos drew in the last frame.</summary>
		public static readonly List<string> Drawn = new List<string>();
		public static void DrawLine(Vector3 from, Vector3 to) => Drawn.Add($"line {from} {to} {color}");
		public static void DrawWireSphere(Vector3 center, float radius) => Drawn.Add($"sphere {center} {radius} {color}");
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Rays are not cast in this stand-in: it reports no hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			return false;
		}

		/// <summary>
		/// Moves the bodies that fall, then sends OnTriggerEnter or OnCollisionEnter to both sides of each pair
		/// of boxes that starts to overlap, where Unity would: a trigger pair needs a Rigidbody on one side, a
		/// collision a non-kinematic one.
		/// </summary>
		internal static void Step() {
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>().Where(b => !b.isKinematic && b.useGravity)) {
				body.velocity = (body.velocity + gravity * Time.deltaTime) * Mathf.Clamp01(1 - body.drag * Time.deltaTime);
				body.transform.position += body.velocity * Time.deltaTime;
			}
			List<Collider> colliders = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (!a.bounds.Intersects(b.bounds))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((a.isTrigger || b.isTrigger) && (ra != null || rb != null)) {
						Tell(a, "OnTriggerEnter", b);
						Tell(b, "OnTriggerEnter", a);
					} else if (!a.isTrigger && !b.isTrigger && (ra != null && !ra.isKinematic || rb != null && !rb.isKinematic)) {
						Tell(a, "OnCollisionEnter", new Collision { collider = b });
						Tell(b, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			touching = now;
		}

		static void Tell(Collider c, string message, object arg) {
			foreach (MonoBehaviour b in c.gameObject.components.OfType<MonoBehaviour>().ToList())
				Host.Send(b, message, arg);
		}
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		/// <summary>The prefab that the host registered under path, or null.</summary>
		public static Object Load(string path) => prefabs.TryGetValue(path, out Object o) ? o : null;
		public static T Load<T>(string path) where T : Object => Load(path) as T;
	}

	public static class Application {
		/// <summary>Ends the host's loop after this frame.</summary>
		public static void Quit() => Host.Quitting = true;
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	public static class SceneManager {
		/// <summary>Loads the scene by name at the end of this frame.</summary>
		public static void LoadScene(string sceneName) => Host.sceneToLoad = sceneName;
		public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
	}
}
