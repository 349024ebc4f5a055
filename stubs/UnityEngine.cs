// Stand-in for the Unity engine's object model (UnityEngine.dll): objects with Unity's null, game
// objects and their components, behaviours, transforms, animation, audio, cameras, renderers,
// colliders and the math types. It only holds state; the player loop that drives it is in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		public HideFlags hideFlags;
		internal bool destroyed;

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		// Unity's null: a destroyed object equals null and converts to false.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || !Alive(a) && !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static void DestroyImmediate(Object o) { o.destroyed = true; }
		public override string ToString() { return name; }
	}

	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool self = true;

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return self; } set { self = value; } }
		public void SetActive(bool value) { self = value; }
		public T GetComponent<T>() where T : class {
			foreach (var c in components) if (c is T t) return t;
			return null;
		}
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this, name = name };
			// A RectTransform takes the place of the plain Transform, as on a UI object.
			if (c is Transform t) { components.Remove(transform); transform = t; }
			components.Add(c);
			return c;
		}
		public void SendMessage(string methodName) {
			foreach (var c in components.ToArray()) Engine.Call(c, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) { Engine.timers.Add(new Timer { owner = this, method = methodName, at = Time.time + time }); }
		public void CancelInvoke(string methodName) { Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName && t.routine == null); }
		public void StartCoroutine(string methodName) { Engine.Resume(new Timer { owner = this, routine = (IEnumerator)Engine.Call(this, methodName) }); }
		public static void print(object message) { Debug.Log(message); }
	}

	// A pending Invoke, or a coroutine waiting to go on, in scaled time.
	class Timer {
		public MonoBehaviour owner;
		public string method;
		public IEnumerator routine;
		public float at;
	}

	public class Transform : Component {
		Transform up;
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1), eulerAngles;

		public Transform parent { get { return up; } set { var p = position; up = value; position = p; } }
		public Vector3 position {
			get { return up ? up.position + localPosition : localPosition; }
			set { localPosition = up ? value - up.position : value; }
		}
		public Vector3 forward { get { return Turn(Vector3.forward); } }
		public void Translate(Vector3 translation) { position += Turn(translation); }
		public void Rotate(Vector3 eulers) { eulerAngles += eulers; }

		// Turns a local direction by the object's pitch (x) and then its yaw (y), in degrees.
		Vector3 Turn(Vector3 v) {
			double p = eulerAngles.x * Math.PI / 180, w = eulerAngles.y * Math.PI / 180;
			float y = (float)(v.y * Math.Cos(p) - v.z * Math.Sin(p)), z = (float)(v.y * Math.Sin(p) + v.z * Math.Cos(p));
			return new Vector3((float)(v.x * Math.Cos(w) + z * Math.Sin(w)), y, (float)(z * Math.Cos(w) - v.x * Math.Sin(w)));
		}
	}

	public class RectTransform : Transform { }

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3(0, 0, 1), down = new Vector3(0, -1, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color green = new Color { g = 1, a = 1 };
	}

	public class AnimationClip : Object { }

	public class AnimationState {
		public string name;
		public float time, speed = 1;
		public bool playing;
	}

	public enum PlayMode { StopSameLayer, StopAll }

	public class Animation : Behaviour {
		public AnimationClip clip;
		public readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }
		public void AddClip(AnimationClip clip, string newName) {
			states[newName] = new AnimationState { name = newName };
			if (!this.clip) this.clip = clip;
		}
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		// Every state here is on one layer, so both modes stop the others.
		public bool Play(string animation, PlayMode mode) {
			var state = this[animation];
			if (state == null) return false;
			foreach (var s in states.Values) s.playing = s == state;
			return true;
		}
		public void Stop(string name) {
			var s = this[name];
			if (s != null) { s.playing = false; s.time = 0; }
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip, lastOneShot;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Camera : Behaviour { }

	public class Renderer : Component {
		public Material material;
	}

	public class Shader : Object {
		public bool isSupported = true;
	}

	public class Material : Object {
		public Shader shader;
		public Vector2 mainTextureOffset;
		// The shader properties set on it, by name.
		public readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; name = shader ? shader.name : "material"; }
	}

	public class RenderTexture : Object { }

	public static class Graphics {
		// The materials blitted through in this frame, in order; each one holds the source it was given.
		public static readonly List<Material> blitted = new List<Material>();
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) {
			mat.values["_MainTex"] = source;
			blitted.Add(mat);
		}
	}

	public static class SystemInfo {
		public static bool supportsImageEffects { get { return true; } }
	}

	public class Collider : Component {
		public bool isTrigger;

		// A box at the object's position, its size from its scale.
		internal bool Overlaps(Collider o) {
			Vector3 a = transform.position, b = o.transform.position, s = transform.localScale, t = o.transform.localScale;
			return Math.Abs(a.x - b.x) * 2 < s.x + t.x && Math.Abs(a.y - b.y) * 2 < s.y + t.y && Math.Abs(a.z - b.z) * 2 < s.z + t.z;
		}
		// The distance along the ray to the box, or -1; a ray that starts inside the box misses it.
		internal float Hit(Vector3 origin, Vector3 direction) {
			Vector3 c = transform.position, s = transform.localScale;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z }, mid = { c.x, c.y, c.z }, half = { s.x / 2, s.y / 2, s.z / 2 };
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0) {
					if (Math.Abs(o[i] - mid[i]) > half[i]) return -1;
					continue;
				}
				float a = (mid[i] - half[i] - o[i]) / d[i], b = (mid[i] + half[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near > 0 && near <= far ? near : -1;
		}
	}

	[Flags]
	public enum RigidbodyConstraints {
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112
	}

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
		internal readonly List<Collider> contacts = new List<Collider>();
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		// Hits the nearest active collider on the ray within the distance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			foreach (var c in Engine.Live<Collider>()) {
				float d = c.Hit(origin, direction);
				if (d >= 0 && d <= maxDistance && (hitInfo.collider == null || d < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = d };
			}
			return hitInfo.collider != null;
		}
	}

	public class Sprite : Object { }

	public class AsyncOperation { }

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class ExecuteInEditMode : Attribute { }
	public class SerializeField : Attribute { }
}
