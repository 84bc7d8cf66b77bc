// Stand-in for the Unity engine, which is not rebuilt here: the objects, messages, frames,
// coroutines, scenes and PlayerPrefs that src/ uses. Nothing is drawn, simulated or heard: each
// visible effect prints one line instead (a word for its kind, the object's name, the value).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// A component given here would throw an InvalidCastException, unlike Unity, which keeps
		/// the component's whole object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		public static T FindObjectOfType<T>() where T : Object =>
			GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, destroyed;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy =>
			active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			var disabled = Tree(true).Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			active = value;
			Console.WriteLine((value ? "show " : "hide ") + name);
			// Showing an object sends no OnEnable here, and hiding one sends OnDisable even to
			// behaviours whose enabled is off; Unity sends OnEnable on showing and OnDisable only
			// to enabled behaviours.
			if (value) return;
			Engine.StopCoroutines();
			disabled.ForEach(behaviour => Engine.Send(behaviour, "OnDisable"));
		}

		/// <summary>This object and its children below it; hidden children too when all is set.</summary>
		internal IEnumerable<GameObject> Tree(bool all) =>
			new[] { this }.Concat(transform.children.Select(c => c.gameObject).Where(o => all || o.active).SelectMany(o => o.Tree(all)));

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>() => Tree(false).SelectMany(o => o.components.OfType<T>()).ToArray();

		public void SendMessage(string methodName, object value = null)
		{
			if (!Message(methodName, value)) Console.WriteLine($"SendMessage {methodName} has no receiver!");
		}

		/// <summary>Calls the method on each behaviour of an active object; false when none has it.</summary>
		internal bool Message(string method, object value)
		{
			var received = false;
			if (activeInHierarchy)
				foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) received |= Engine.Send(behaviour, method, value);
			return received;
		}

		/// <summary>
		/// A name that contains a slash is matched whole here, while Unity reads it as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 position;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform value)
		{
			parent?.children.Remove(this);
			parent = value;
			value?.children.Add(this);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		/// <summary>
		/// Switching enabled only prints a line here; Unity also calls OnEnable or OnDisable on the
		/// behaviour.
		/// </summary>
		public bool enabled { get => on; set => Engine.Set(ref on, value, $"enabled {name} {GetType().Name} {value}"); }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		bool kinematic;
		public bool isKinematic { get => kinematic; set => Engine.Set(ref kinematic, value, $"kinematic {name} {value}"); }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null || Disabled()) return;
			isPlaying = true;
			Console.WriteLine($"audio {name} play {clip.name}");
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine($"audio {name} stop");
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null && !Disabled()) Console.WriteLine($"audio {name} oneshot {clip.name}");
		}

		/// <summary>Unity plays nothing on the source of a hidden object, and warns.</summary>
		bool Disabled()
		{
			if (!gameObject.activeInHierarchy) Console.WriteLine("Can not play a disabled audio source");
			return !gameObject.activeInHierarchy;
		}

		/// <summary>Plays the clip at that point on a source of its own.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"audio {position} oneshot {clip.name}");
	}

	public class AudioClip : Object { }

	public record struct Vector3(float x, float y, float z)
	{
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public class Sprite : Object { }

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color white => new Color(1, 1, 1, 1);
		public static Color grey => new Color(0.5f, 0.5f, 0.5f, 1);
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public class HideInInspectorAttribute : Attribute { }

	public static class Random { }

	/// <summary>Player settings, kept in PlayerPrefs.txt in the working folder between runs.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (var line in File.ReadAllLines(file))
					{
						var part = line.Split('\t'); // key, i (int) or s (string), value
						prefs[part[0]] = part[1] == "i" ? int.Parse(part[2]) : part[2];
					}
				return prefs;
			}
		}

		public static int GetInt(string key) => Prefs.TryGetValue(key, out var value) && value is int number ? number : 0;

		public static string GetString(string key, string defaultValue = "") =>
			Prefs.TryGetValue(key, out var value) && value is string text ? text : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);

		static void Set(string key, object value)
		{
			if (!value.Equals(Prefs.GetValueOrDefault(key))) Console.WriteLine($"pref {key} {value}");
			Prefs[key] = value;
		}

		public static void DeleteAll() => prefs = new Dictionary<string, object>();

		public static void Save() =>
			File.WriteAllLines(file, Prefs.Select(p => $"{p.Key}\t{(p.Value is int ? "i" : "s")}\t{p.Value}"));
	}

	public static class Application
	{
		internal static bool quitting;
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void OpenURL(string url) => Console.WriteLine("url " + url);

		public static void Quit()
		{
			quitting = true;
			Console.WriteLine("quit");
		}
	}

	public static class Time
	{
		static float scale = 1;
		internal static double time;
		public static float timeScale { get => scale; set => Engine.Set(ref scale, value, "timescale " + value); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>The stand-in's player loop: frames, messages and coroutines.</summary>
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double at;
		}

		static readonly List<Routine> routines = new List<Routine>();

		/// <summary>
		/// Runs frames of 0.1 s for the given time (for 0, one frame that takes no time): pending Awake
		/// and Start, then Update, then the coroutines whose wait is over. Scaled time moves by the
		/// frame's time times timeScale.
		/// </summary>
		public static void Run(float seconds)
		{
			for (var frame = Math.Max(1, (int)Math.Round(seconds / 0.1)); frame > 0; frame--)
			{
				Time.time += (seconds > 0 ? 0.1 : 0) * Time.timeScale;
				// Awake waits for the next frame here, together with Start, while Unity calls it
				// as soon as the object is created active or is first shown.
				foreach (var behaviour in Live().Where(b => !b.awoken))
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
				foreach (var behaviour in Live().Where(b => b.enabled && !b.started))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
				foreach (var behaviour in Live().Where(b => b.enabled && b.started)) Send(behaviour, "Update");
				foreach (var routine in routines.ToList())
					if (routines.Contains(routine) && routine.at <= Time.time + 1e-6) Step(routine);
			}
		}

		/// <summary>Behaviours of active objects, checked as they are reached.</summary>
		static IEnumerable<MonoBehaviour> Live() =>
			GameObject.all.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(b => b.gameObject.activeInHierarchy);

		/// <summary>Calls a message found by name, private too; false when the behaviour has none.</summary>
		internal static bool Send(MonoBehaviour behaviour, string method, object value = null)
		{
			var found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null) return false;
			try
			{
				found.Invoke(behaviour, new[] { value }.Take(found.GetParameters().Length).ToArray());
			}
			catch (Exception e)
			{
				Report((e as TargetInvocationException)?.InnerException ?? e);
			}
			return true;
		}

		static void Report(Exception e) => Console.WriteLine($"{e.GetType().Name}: {e.Message}");

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			try
			{
				if (routine.steps.MoveNext())
				{
					routine.at = Time.time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
					return;
				}
			}
			catch (Exception e)
			{
				Report(e);
			}
			routines.Remove(routine);
		}

		/// <summary>Ends the coroutines of behaviours whose object is hidden or unloaded.</summary>
		internal static void StopCoroutines() => routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);

		internal static void Set<T>(ref T field, T value, string line)
		{
			if (!EqualityComparer<T>.Default.Equals(field, value)) Console.WriteLine(line);
			field = value;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene builders by name, registered by the host.</summary>
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		/// <summary>Drops every object that DontDestroyOnLoad did not keep and builds the named scene.</summary>
		public static void LoadScene(string sceneName)
		{
			if (!builders.TryGetValue(sceneName, out var build))
			{
				Console.WriteLine($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			// The scene is swapped at once here, and the dropped objects get no OnDisable or
			// OnDestroy; Unity finishes the load in the next frame and sends both.
			GameObject.all.ForEach(o => o.destroyed = !o.kept);
			GameObject.all.RemoveAll(o => o.destroyed);
			Engine.StopCoroutines();
			Console.WriteLine("scene " + sceneName);
			build();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		Color tint = Color.white;
		float fill = 1;
		public Sprite sprite;
		public Color color { get => tint; set => Engine.Set(ref tint, value, $"image {name} color {value}"); }
		public float fillAmount { get => fill; set => Engine.Set(ref fill, value, $"image {name} fill {value}"); }
	}

	public class Text : Component
	{
		string shown;
		public string text { get => shown; set => Engine.Set(ref shown, value, $"text {name} {value}"); }
	}
}
