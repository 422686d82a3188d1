// Stand-in for the Unity engine, which can't run here. It holds only the members that the game's
// scripts call and does the engine's work on what they hand it; what a player would see or hear
// is printed as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
}

public class GameObject : Object {
	public bool active = true;
	public GameObject parent;
	internal List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		Engine.objects.Add(this);
	}

	public GameObject gameObject { get { return this; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Animation animation { get { return GetComponent<Animation>(); } }
	public bool activeInHierarchy { get { return active && (parent == null || parent.activeInHierarchy); } }

	public T AddComponent<T>() where T : Component, new() {
		var component = new T { gameObject = this };
		components.Add(component);
		var script = component as MonoBehaviour;
		if (script != null)
			script.Call("Awake");
		return component;
	}

	public T GetComponent<T>() where T : Component {
		return components.OfType<T>().FirstOrDefault();
	}

	public void SetActiveRecursively(bool state) {
		active = state;
		foreach (var child in Engine.objects.Where(o => o.parent == this).ToList())
			child.SetActiveRecursively(state);
	}

	/// <summary>
	/// Here inactive objects receive the message too, while Unity sends no messages to inactive
	/// objects.
	/// </summary>
	public void SendMessage(string method) {
		if (!Send(method))
			Console.WriteLine("SendMessage " + method + " has no receiver!");
	}

	internal bool Send(string method) {
		bool found = false;
		foreach (var script in components.OfType<MonoBehaviour>().ToList())
			found |= script.Call(method);
		return found;
	}

	// A name, or a path such as "parent/child"; only active objects are found.
	public static GameObject Find(string path) {
		return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && ("/" + o.Path()).EndsWith("/" + path));
	}

	string Path() {
		return parent == null ? name : parent.Path() + "/" + name;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
	public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
}

public class MonoBehaviour : Component {
	internal bool started;

	public void StartCoroutine(IEnumerator routine) {
		Engine.Resume(routine);
	}

	// Calls the script's own method, private ones too; one that returns IEnumerator runs as a coroutine.
	internal bool Call(string method) {
		var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m == null)
			return false;
		var routine = m.Invoke(this, null) as IEnumerator;
		if (routine != null)
			StartCoroutine(routine);
		return true;
	}
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) {
		this.seconds = seconds;
	}
}

public class Texture2D : Object {
}

public class AudioClip : Object {
}

public class Material : Object {
	public Texture2D mainTexture;
}

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) {
		this.x = x;
		this.y = y;
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}
}

public class GUITexture : Component {
	public Texture2D texture;
	public Rect pixelInset;

	/// <summary>
	/// This stub tests pixelInset alone. In Unity, HitTest takes a Vector3 and the texture's
	/// transform position also places it on the screen.
	/// </summary>
	public bool HitTest(Vector2 position) {
		return position.x >= pixelInset.x && position.x < pixelInset.x + pixelInset.width
			&& position.y >= pixelInset.y && position.y < pixelInset.y + pixelInset.height;
	}
}

public class GUIText : Component {
	public string text;
}

public class Renderer : Component {
	public Material material = new Material();
}

public class Animation : Component {
	public void Play(string animation) {
		Console.WriteLine("animation " + animation);
	}
}

public class AudioSource : Component {
	public AudioClip clip;

	public void PlayOneShot(AudioClip clip) {
		Console.WriteLine("sound " + clip.name);
	}
	public void Play() {
		Console.WriteLine("play " + clip.name);
	}
	public void Stop() {
		Console.WriteLine("stop " + clip.name);
	}
}

// Reaches a Java plugin's stand-in, found by its Java class name.
public class AndroidJavaObject {
	object plugin;

	public AndroidJavaObject(string className) {
		plugin = Activator.CreateInstance(typeof(AndroidJavaObject).Assembly.GetType(className, true));
	}
	public void Call(string method, params object[] args) {
		Call<object>(method, args);
	}
	public T Call<T>(string method, params object[] args) {
		return (T)plugin.GetType().GetMethod(method).Invoke(plugin, args);
	}
}

// Values last across launches: read at first use from PlayerPrefs.txt beside the program, written by Save.
public static class PlayerPrefs {
	static string file = System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
	static Dictionary<string, int> values;

	public static Dictionary<string, int> Values {
		get {
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(file))
					foreach (var line in File.ReadAllLines(file))
						values[line.Split(' ')[0]] = int.Parse(line.Split(' ')[1]);
			}
			return values;
		}
	}

	public static int GetInt(string key) {
		int value;
		Values.TryGetValue(key, out value);
		return value;
	}
	public static void SetInt(string key, int value) {
		Values[key] = value;
	}
	public static bool HasKey(string key) {
		return Values.ContainsKey(key);
	}
	public static void DeleteAll() {
		values = new Dictionary<string, int>();
	}
	public static void Save() {
		File.WriteAllLines(file, Values.Select(p => p.Key + " " + p.Value));
	}
}

public enum TouchPhase { Began, Ended }

public enum KeyCode { Escape }

public struct Touch {
	public TouchPhase phase;
	public Vector2 position;
}

public static class Input {
	public static int touchCount { get { return Engine.touches.Count; } }
	public static Touch GetTouch(int index) {
		return Engine.touches[index];
	}
	public static bool GetKeyDown(KeyCode key) {
		return Engine.keysDown.Contains(key);
	}
	public static bool GetKeyUp(KeyCode key) {
		return Engine.keysUp.Contains(key);
	}
}

public enum RuntimePlatform { LinuxPlayer, Android }

public static class Application {
	public static RuntimePlatform platform;
	public static string loadedLevelName { get; internal set; }

	public static void LoadLevel(string name) {
		Engine.pending = name;
	}
	public static void Quit() {
		Engine.quit = true;
		Console.WriteLine("quit");
	}
	public static void OpenURL(string url) {
		Console.WriteLine("open " + url);
	}
}

public static class Debug {
	public static void Log(object message) {
		Console.WriteLine("log " + message);
	}
}

public static class Random {
	static System.Random random = new System.Random();
	public static int Range(int min, int max) {
		return random.Next(min, max);
	}
}

// The frame loop: the scene's objects, its coroutines, game time and the input of the next frame.
public static class Engine {
	public const float dt = 1 / 64f;
	public static float time;
	public static bool quit;
	public static Action<string> build;
	public static List<GameObject> objects = new List<GameObject>();
	public static List<Touch> touches = new List<Touch>();
	public static List<KeyCode> keysDown = new List<KeyCode>(), keysUp = new List<KeyCode>();
	internal static string pending;
	static List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();

	// Runs the coroutine up to its next yield and keeps it until the time it waits for.
	internal static void Resume(IEnumerator routine) {
		if (routine.MoveNext()) {
			var wait = routine.Current as WaitForSeconds;
			routines.Add(new KeyValuePair<IEnumerator, float>(routine, time + (wait == null ? 0 : wait.seconds)));
		}
	}

	// One frame; true when it ended by loading a level.
	public static bool Frame() {
		time += dt;
		var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		foreach (var script in scripts.Where(s => !s.started).ToList()) {
			script.started = true;
			script.Call("Start");
		}
		foreach (var script in scripts)
			script.Call("Update");
		// A coroutine started during this frame's Start or Update that yields anything but
		// WaitForSeconds is resumed later in this same frame, where Unity resumes it after Update
		// in the next frame. Coroutines of deactivated objects also keep running here until a
		// level loads, while Unity stops them.
		foreach (var routine in routines.Where(r => r.Value <= time).ToList()) {
			routines.Remove(routine);
			Resume(routine.Key);
		}
		touches.Clear();
		keysDown.Clear();
		keysUp.Clear();
		if (pending == null)
			return false;
		objects.Clear();
		routines.Clear();
		Application.loadedLevelName = pending;
		pending = null;
		Console.WriteLine("level " + Application.loadedLevelName);
		build(Application.loadedLevelName);
		return true;
	}

	public static void Click(GameObject target) {
		target.Send("OnMouseEnter");
		target.Send("OnMouseUp");
		target.Send("OnMouseExit");
	}
}

}
