// Stand-in for the Unity engine: the members the game and host call, and the engine's part (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate(Object original) {
			GameObject from = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new(from.name + "(Clone)");
			copy.components = from.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			copy.components.ForEach(c => c.gameObject = copy);
			return original is GameObject ? copy : copy.components[from.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// The copy is cast to GameObject, so a component original throws here, while Unity returns
		/// the cloned component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be passed in this stub, and it goes at the end of the first frame
		/// where Time.time reaches the delay; Unity's Destroy also takes a component and then
		/// removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) { ((GameObject)obj).destroyAt = Time.time + t; }
	}

	public class GameObject : Object {
		public List<Component> components = new();
		public bool activeSelf = true;
		internal float destroyAt = float.MaxValue;

		public GameObject(string name) {
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) { activeSelf = value; }
		public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.components.Find(c => c.GetType().Name == type);
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public void Rotate(float x, float y, float z) { rotation.eulerAngles += new Vector3(x, y, z); }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void InvokeRepeating(string method, float time, float repeatRate) { Begin(method, Repeat(method, time, repeatRate)); }
		public void CancelInvoke(string method) { Engine.routines.RemoveAll(r => r.owner == this && r.name == method); }
		public void StartCoroutine(string method) { Begin(method, (IEnumerator)Engine.Call(this, method)); }

		void Begin(string name, IEnumerator steps) {
			steps.MoveNext();
			Engine.routines.Add((this, name, steps));
		}

		IEnumerator Repeat(string method, float time, float repeatRate) {
			for (float wait = time; ; wait = repeatRate) {
				yield return new WaitForSeconds(wait);
				Engine.Call(this, method);
			}
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);

		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, d = (float)Math.Sqrt(dx * dx + dy * dy);
			return d <= maxDistanceDelta ? target : new Vector2(current.x + dx / d * maxDistanceDelta, current.y + dy / d * maxDistanceDelta);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	}

	public struct Quaternion { public Vector3 eulerAngles; public static Quaternion identity; }

	public struct Bounds { public Vector3 size; }
	public class Renderer : Component { public Bounds bounds; }
	public class Collider2D : Component { public float radius = 0.5f; }

	public class Rigidbody2D : Component { public Vector2 velocity; public float angularVelocity; }

	public class Camera : Component {
		public static Camera main;
		public Camera() { main = this; }
		/// <summary>
		/// Returns the screen point unchanged, unlike Unity, which maps it through the camera's
		/// projection into world space.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class ParticleSystem : Component {
		public bool loop = true, isPlaying;
		public float duration = 1;
		public void Play() { isPlaying = true; }
	}

	public static class AudioListener { public static float volume = 1; }

	public class WaitForSeconds {
		public float at;
		public WaitForSeconds(float seconds) { at = Time.time + seconds; }
	}

	public static class Random {
		static System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static Quaternion rotationUniform => new Quaternion { eulerAngles = new Vector3(Range(0, 360f), Range(0, 360f), Range(0, 360f)) };
	}

	public static class Time { public static float deltaTime, time, timeScale = 1; }

	public enum KeyCode { None, Escape }

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static KeyCode key;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		/// <summary>
		/// Input.key is cleared at the end of every frame, so in this stub this is true only for
		/// the one frame after a key command, unlike Unity, where it stays true while the key is
		/// held.
		/// </summary>
		public static bool GetKey(KeyCode k) => k == key;
	}

	public static class Application {
		public static string loadedLevelName;
		public static void LoadLevel(string name) { Engine.next = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in this in-memory dictionary and are lost when the process ends, unlike
		/// Unity, which keeps them between runs.
		/// </summary>
		static Dictionary<string, float> prefs = new();
		public static int GetInt(string key) => (int)GetFloat(key);
		public static float GetFloat(string key, float value = 0) => prefs.GetValueOrDefault(key, value);
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
	}

	public static class Engine {
		public const float frame = 1 / 64f;
		public static List<GameObject> objects = new();
		public static Dictionary<string, Action> scenes = new();
		public static bool quit;
		internal static string next;
		internal static List<(MonoBehaviour owner, string name, IEnumerator steps)> routines = new();
		static HashSet<(Collider2D, Collider2D)> touching = new();

		public static void Load(string scene) {
			objects.Clear();
			routines.Clear();
			Application.loadedLevelName = scene;
			scenes[scene]();
		}

		public static void Frame() {
			Time.time += Time.deltaTime = frame * Time.timeScale;
			List<GameObject> live = objects.FindAll(o => o.activeSelf);
			List<MonoBehaviour> scripts = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in scripts.Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (Rigidbody2D body in live.SelectMany(o => o.components.OfType<Rigidbody2D>())) {
				body.transform.position += new Vector3(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
				body.transform.rotation.eulerAngles.z += body.angularVelocity * Time.deltaTime;
			}
			Touch(live.SelectMany(o => o.components.OfType<Collider2D>()).ToList());
			scripts.ForEach(b => Call(b, "Update"));
			foreach (var r in routines.ToList()) {
				if (!((r.steps.Current as WaitForSeconds)?.at > Time.time || r.steps.MoveNext())) routines.Remove(r);
			}
			objects.RemoveAll(o => o.destroyAt <= Time.time);
			Input.mouseDown = false;
			Input.key = KeyCode.None;
			if (next != null) Load(next);
			next = null;
		}

		// OnTriggerEnter2D to both, once, when two circles begin to overlap.
		static void Touch(List<Collider2D> c) {
			HashSet<(Collider2D, Collider2D)> now = new();
			for (int i = 0; i < c.Count; i++) {
				for (int j = i + 1; j < c.Count; j++) {
					Vector3 a = c[i].transform.position, b = c[j].transform.position;
					float r = c[i].radius + c[j].radius;
					if ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) < r * r && now.Add((c[i], c[j])) && !touching.Contains((c[i], c[j]))) {
						Send(c[i], c[j]);
						Send(c[j], c[i]);
					}
				}
			}
			touching = now;
		}

		static void Send(Collider2D to, Collider2D other) => to.gameObject.components.ForEach(b => Call(b, "OnTriggerEnter2D", other));

		public static object Call(object target, string method, params object[] args) => target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
}
