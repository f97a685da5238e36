// Stand-in for the Unity engine, which cannot run here: only the members the scripts call, plus
// Engine, a frame loop that does the engine's part. It draws nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
#pragma warning disable 660, 661

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static T FindObjectOfType<T>() where T : Object => Engine.Objects.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		// Copies the name and position: the scenes here instantiate only blank objects.
		public static Object Instantiate(Object o) {
			GameObject vCopia = new GameObject(o.name + "(Clone)");
			vCopia.transform.localPosition = ((GameObject)o).transform.localPosition;
			return vCopia;
		}
		/// <summary>
		/// Removes and marks the object at once and accepts only GameObjects; Unity delays
		/// destruction until after the current update loop, can destroy single components and also
		/// destroys children.
		/// </summary>
		public static void Destroy(Object o) {
			GameObject g = (GameObject)o;
			Engine.Objects.Remove(g);
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new();
		public Transform transform => (Transform)components[0];
		public GameObject(string pName) {
			name = pName;
			AddComponent(typeof(Transform));
			Engine.Objects.Add(this);
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		/// <summary>
		/// Calls no Awake or OnEnable here, while Unity runs Awake as soon as a component is added
		/// to an active object.
		/// </summary>
		Component AddComponent(Type t) {
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public GUIText guiText => gameObject.GetComponent<GUIText>();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<(IEnumerator rutina, float hasta)> routines = new();
		// Runs the coroutine at once up to its first yield.
		public void StartCoroutine(IEnumerator r) {
			if (r.MoveNext()) routines.Add((r, Time.time + ((r.Current as WaitForSeconds)?.seconds ?? 0)));
		}
		internal void Call(string pMetodo) => GetType().GetMethod(pMetodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		internal void Resume() {
			foreach (var r in routines.Where(r => Time.time >= r.hasta).ToList()) {
				routines.Remove(r);
				StartCoroutine(r.rutina);
			}
		}
	}

	// The engine's part: Start once before a behaviour's first Update, Update on enabled ones, due
	// coroutines, then game time advances by 1/targetFrameRate (1/60 while it is not set).
	public static class Engine {
		public static List<GameObject> Objects = new();
		public static Action<int> BuildLevel;
		internal static int pendingLevel = -1;
		static double clock;
		public static void Frame() {
			List<MonoBehaviour> vScripts = Objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			// Start runs here even on a disabled behaviour; Unity calls Start only once the script
			// is enabled.
			foreach (MonoBehaviour b in vScripts.Where(b => !b.started)) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in vScripts.Where(b => b && b.enabled)) b.Call("Update");
			foreach (MonoBehaviour b in vScripts.Where(b => b)) b.Resume();
			Input.keysDown.Clear();
			Time.frameCount++;
			clock += 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			Time.time = (float)clock;
			if (pendingLevel >= 0) Load(pendingLevel);
		}
		public static void Run(double pSegundos) {
			for (double vFin = clock + pSegundos - 1e-6; clock < vFin && !Application.quit;) Frame();
		}
		// Ends the scene and builds level n with BuildLevel.
		public static void Load(int pNivel) {
			pendingLevel = -1;
			Objects.ToList().ForEach(Object.Destroy);
			Application.loadedLevel = pNivel;
			BuildLevel?.Invoke(pNivel);
		}
	}

	public static class Application {
		public static int targetFrameRate = -1, loadedLevel;
		public static bool quit;
		public static string persistentDataPath = System.IO.Path.GetTempPath();
		public static void LoadLevel(int n) => Engine.pendingLevel = n;
		public static void Quit() => quit = true;
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Transform parent;
	}

	public record struct Vector2(float x, float y);
	public record struct Vector3(float x, float y, float z) { public static Vector3 zero; }
	public struct Quaternion { public static Quaternion identity; }
	// Keeps only the scale of the matrix.
	public struct Matrix4x4 {
		public float m00, m11;
		public static Matrix4x4 TRS(Vector3 p, Quaternion q, Vector3 s) => new Matrix4x4 { m00 = s.x, m11 = s.y };
	}
	public static class GUI { public static Matrix4x4 matrix; }
	public class Camera { public static Camera main = new(); public float aspect; }
	/// <summary>
	/// Fixed and writable here; in Unity these are read-only and report the real screen.
	/// </summary>
	public static class Screen { public static int width = 1280, height = 768; }
	public static class QualitySettings { public static int vSyncCount = 1; }
	public enum KeyCode { Escape }
	public static class Input {
		public static List<KeyCode> keysDown = new();
		public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
	}
	/// <summary>
	/// Keeps values only in memory for this process; Unity saves PlayerPrefs to disk.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> valores = new();
		public static void SetInt(string k, int v) => valores[k] = v;
		public static int GetInt(string k, int v) => valores.GetValueOrDefault(k, v);
	}
	public static class Time { public static int frameCount; public static float time; }
	public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
	public static class Debug { public static void Log(object m) => Console.WriteLine(m); }
	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		public AudioClip clip, oneShot;
		public bool loop, isPlaying;
		public float volume = 1, oneShotVolume;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip c, float v) { oneShot = c; oneShotVolume = v; }
	}
	public class GUIText : Behaviour { public string text; public Material material = new(); }
	public class Material { public Color color; }
	public record struct Color(float r, float g, float b, float a) {
		public static Color red = new(1, 0, 0, 1), yellow = new(1, 0.92f, 0.016f, 1), green = new(0, 1, 0, 1);
	}
	public record WaitForSeconds(float seconds);
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent(Type t) { type = t; }
	}
}
