// Stand-in for Unity: the built-in components the scripts use (physics, rendering, camera, light,
// animation, audio), written from the scripts' calls and Unity's documented behaviour. Nothing is drawn
// or heard. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody : Component {
		public bool isKinematic, useGravity = true;
		public float drag;
		public Vector3 velocity;
	}

	public abstract class Collider : Component {
		public bool enabled = true, isTrigger;
		public abstract Bounds bounds { get; }
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody body)
						return body;
				return null;
			}
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
		/// <summary>Axis-aligned: the box's size times the object's scale, rotation left out.</summary>
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, Abs(transform.lossyScale)));
		internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
	}

	public class Collision {
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
	}

	public class Material {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> { ["_Color"] = Color.white };
		public Material() { }
		public Material(Material source) { colors = new Dictionary<string, Color>(source.colors); }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public void SetColor(string name, Color value) => colors[name] = value;
		public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : default;
	}

	public class Renderer : Component {
		public bool enabled = true;
		/// <summary>This renderer's own material; a copy of an object gets its own copy.</summary>
		public Material material { get; set; } = new Material();
		/// <summary>The world box of a unit cube under this transform.</summary>
		public Bounds bounds => new Bounds(transform.position, BoxCollider.Abs(transform.lossyScale));
		internal override void Cloned() => material = new Material(material);
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer {
		Vector3[] positions = { Vector3.zero, Vector3.forward };
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];
		internal override void Cloned() {
			base.Cloned();
			positions = (Vector3[])positions.Clone();
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

		/// <summary>Perspective projection onto Screen.width x Screen.height pixels; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2) * p.z;
			return new Vector3((1 + p.x / (half * Screen.width / Screen.height)) * Screen.width / 2, (1 + p.y / half) * Screen.height / 2, p.z);
		}
	}

	public class Canvas : Behaviour { }

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class AudioClip : Object {
		public float length { get; private set; }
		/// <summary>A silent clip of lengthSamples samples at frequency per second.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop;
		float startedAt = -1;
		public void Play() => startedAt = Time.realtimeSinceStartup;
		public void Stop() => startedAt = -1;
		/// <summary>From Play until Stop, or until a clip that doesn't loop has run its length.</summary>
		public bool isPlaying => startedAt >= 0 && clip != null && (loop || Time.realtimeSinceStartup - startedAt < clip.length);
	}
}
