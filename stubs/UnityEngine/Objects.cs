// Stand-in for Unity: Object, GameObject, Component, Transform, Behaviour and MonoBehaviour, written from
// the scripts' calls and Unity's documented behaviour. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		static bool Gone(Object o) => (object)o == null || o.destroyed;
		/// <summary>As in Unity, a destroyed object compares equal to null.</summary>
		public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && Gone(this);
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Gives the bare name, while Unity's ToString also appends the type in parentheses.
		/// </summary>
		public override string ToString() => name;

		public static GameObject Instantiate(GameObject original) => Host.Clone(original, null, null);
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);
		public static void Destroy(Object obj, float t = 0) => Host.Destroy(obj, t);
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).transform.root.gameObject.kept = true;
		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		/// <summary>Active objects of the loaded scenes, in creation order.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object => Host.Live().SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = new Transform { gameObject = this };
			this.components.Add(transform);
			Host.objects.Add(this);
			foreach (Type type in components)
				AddComponent(type);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only sets the flag, while Unity also calls OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) => active = value;
		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) {
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Host.Created(behaviour);
			return component;
		}

		/// <summary>
		/// Compares the whole name only, while Unity's Find also reads a name containing '/' as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		/// <summary>This object's and its active children's, in hierarchy order.</summary>
		public T[] GetComponentsInChildren<T>() =>
			transform.Hierarchy().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components).Where(c => !c.destroyed).OfType<T>().ToArray();

		internal Component Copy() {
			var copy = (Component)MemberwiseClone();
			copy.Cloned();
			return copy;
		}
		internal virtual void Cloned() { }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting it keeps the world position, rotation and scale (axis by axis), as Unity does.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				Detach();
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				Vector3 under = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(s.x / under.x, s.y / under.y, s.z / under.z);
			}
		}
		internal void Detach() => parentTransform?.children.Remove(this);
		internal IEnumerable<Transform> Hierarchy() => children.SelectMany(c => c.Hierarchy()).Prepend(this);
		public Transform root => parentTransform == null ? this : parentTransform.root;
		/// <summary>
		/// Looks only at direct children by exact name, while Unity's Transform.Find also accepts a
		/// path with '/'.
		/// </summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}
		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
		}
		/// <summary>Moves along this transform's own axes.</summary>
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		/// <summary>Turns about this transform's own axes.</summary>
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here, while in Unity enabled is a property whose change calls OnEnable or
		/// OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		/// <summary>Calls the method after time seconds of game time, unless this behaviour is gone by then.</summary>
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
		internal override void Cloned() => awoken = started = false;
	}
}
