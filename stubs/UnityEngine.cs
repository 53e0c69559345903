//------------------------------------------------------------
// STAND-IN FOR THE UNITY ENGINE: not Unity, a plain replacement
// with only the members that src/ and example/ call. It keeps the
// hierarchy, sends messages, runs frames, coroutines and level
// loads, and prints what a player would see or hear.
//------------------------------------------------------------
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum RuntimePlatform {LinuxPlayer, Android, IPhonePlayer}
	public enum TouchPhase {Began, Ended}
	public enum KeyCode {None, Escape}
	public enum SendMessageOptions {RequireReceiver, DontRequireReceiver}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public class Texture2D { public string name; }
	public class AudioClip { public string name; }

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	//------------------------------------------------------------
	// hierarchy
	//------------------------------------------------------------
	public class GameObject {
		public string name;
		public GameObject parent;
		bool self = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name, GameObject parent = null){
			this.name = name;
			this.parent = parent;
			Engine.objects.Add(this);
		}
		public string path => parent == null ? name : parent.path + "/" + name;
		public bool activeInHierarchy => self && (parent == null || parent.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => self = value; }
		public void SetActive(bool value){ self = value; }

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new(){
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public static GameObject Find(string name) =>
			Engine.objects.FirstOrDefault(g => g.activeInHierarchy && (g.path == name || g.path.EndsWith("/" + name)));
		public static T[] FindObjectsOfType<T>() where T : Component =>
			Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		public void SendMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			bool received = false;
			foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()){
				// Unlike Unity's SendMessage, which also calls private methods, this GetMethod
				// finds only public ones.
				var m = b.GetType().GetMethod(method, Type.EmptyTypes);
				if(m == null) continue;
				m.Invoke(b, null);
				received = true;
			}
			if(!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("error: SendMessage " + method + " has no receiver! (" + path + ")");
		}
	}

	public class Component {
		public GameObject gameObject;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public AudioSource audio => GetComponent<AudioSource>();
	}

	public class MonoBehaviour : Component {
		internal bool started;
		/// <summary>
		/// Unity returns a Coroutine here. This stub returns nothing and runs the routine to its
		/// first yield at once.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){ Engine.step(this, routine); }
	}

	public class GUITexture : Component {
		public Texture2D texture;
		public Rect pixelInset;
		public bool HitTest(Vector2 p) =>
			p.x >= pixelInset.x && p.x < pixelInset.x + pixelInset.width && p.y >= pixelInset.y && p.y < pixelInset.y + pixelInset.height;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying;
		public void PlayOneShot(AudioClip clip){ Console.WriteLine("sound: " + clip.name); }
		public void Play(){
			if(clip == null) return;
			isPlaying = true;
			Console.WriteLine("music plays: " + clip.name);
		}
		public void Stop(){
			if(isPlaying) Console.WriteLine("music stops: " + clip.name);
			isPlaying = false;
		}
	}

	//------------------------------------------------------------
	// a clip counts as playing for half a second after Play
	//------------------------------------------------------------
	public class Animation : Component {
		string clip;
		float until;
		public void Play(string name){ clip = name; until = Time.time + 0.5f; }
		public bool IsPlaying(string name) => clip == name && Time.time < until - 0.001f;
	}

	//------------------------------------------------------------
	// static services
	//------------------------------------------------------------
	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in this dictionary for the process's lifetime. Unity writes PlayerPrefs
		/// to storage that outlasts the process.
		/// </summary>
		public static readonly SortedDictionary<string, int> all = new SortedDictionary<string, int>();
		public static int GetInt(string key) => all.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value){ all[key] = value; }
		public static bool HasKey(string key) => all.ContainsKey(key);
		public static void DeleteAll(){ all.Clear(); }
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine("log: " + message); }
	}

	public static class Random {
		static readonly System.Random rng = new System.Random();
		public static int Range(int min, int max) => rng.Next(min, max);
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// A fixed step per frame, unlike Unity, where it varies with each frame's real duration.
		/// </summary>
		public static float deltaTime = 0.1f;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static KeyCode keyUp;
		public static bool GetKeyUp(KeyCode key) => key == keyUp;
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName;
		public static void Quit(){ Console.WriteLine("quit"); Engine.quit = true; }
		public static void OpenURL(string url){ Console.WriteLine("open url: " + url); }
		public static void LoadLevel(string name){ Engine.level = name; }
	}

	//------------------------------------------------------------
	// the engine's own loop, run by the host
	//------------------------------------------------------------
	public static class Engine {
		public static bool quit;
		public static Action<string> build;
		internal static string level;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour b, IEnumerator r, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		internal static void step(MonoBehaviour b, IEnumerator r){
			if(r.MoveNext())
				routines.Add((b, r, Time.time + ((r.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void frame(){
			Time.time += Time.deltaTime;
			MonoBehaviour[] all = objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach(MonoBehaviour b in all)
				if(!b.started && b.gameObject.activeInHierarchy){
					b.started = true;
					b.GetType().GetMethod("Start", Type.EmptyTypes)?.Invoke(b, null);
				}
			foreach(MonoBehaviour b in all)
				if(b.started && b.gameObject.activeInHierarchy)
					b.GetType().GetMethod("Update", Type.EmptyTypes)?.Invoke(b, null);
			foreach(var due in routines.Where(x => x.at <= Time.time + 0.001f).ToArray()){
				routines.Remove(due);
				if(due.b.gameObject.activeInHierarchy)
					step(due.b, due.r);
			}
			Input.touches = new Touch[0];
			Input.keyUp = KeyCode.None;
			if(level != null)
				load(level);
		}

		//------
		// every object goes, then the host builds the level
		//------
		public static void load(string name){
			level = null;
			// Every object goes, with no equivalent of Unity's DontDestroyOnLoad to keep any
			// across loads.
			objects.Clear();
			routines.Clear();
			Application.loadedLevelName = name;
			Console.WriteLine("level loaded: " + name);
			build(name);
		}
	}
}
