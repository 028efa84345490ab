// Stand-in for the Unity engine (UnityEngine): not the engine, only the members that the game's
// scripts and the start call, so that they build and run here. PlayerLoop.cs plays the engine's
// part of calling them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// Keeps every GameObject and MonoBehaviour in PlayerLoop's lists, so that frames, lookups and
	/// destruction all see one scene, and keeps preferences in a JSON file.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			foreach (Component component in original.components)
			{
				if (component is Transform) continue;
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				PlayerLoop.Add(clone);
			}
			foreach (Transform child in original.transform)
			{
				Instantiate(child.gameObject, copy.transform);
			}
			copy.transform.SetParent(parent);
			return copy;
		}

		/// <summary>
		/// Takes effect at once, unlike Unity, which destroys the object only after the current
		/// frame's updates.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject == null)
			{
				Component component = (Component)obj;
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				return;
			}
			gameObject.transform.SetParent(null);
			foreach (Transform child in gameObject.transform)
			{
				Destroy(child.gameObject);
			}
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components)
			{
				component.destroyed = true;
			}
			PlayerLoop.objects.Remove(gameObject);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// The stand-in has one scene that is never unloaded.
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return PlayerLoop.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			PlayerLoop.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Transform parent { get; private set; }
		readonly List<Transform> children = new List<Transform>();

		public int childCount
		{
			get { return children.Count; }
		}

		/// <summary>
		/// The local position is kept as it is, unlike Unity's SetParent, which by default keeps
		/// the world position instead.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetAsLastSibling()
		{
			if (parent == null) return;
			parent.children.Remove(this);
			parent.children.Add(this);
		}

		public void Rotate(float x, float y, float z)
		{
			localEulerAngles += new Vector3(x, y, z);
		}

		// Walks a copy, so that a loop may move or destroy the children it visits.
		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			PlayerLoop.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = GetType().GetMethod(methodName, PlayerLoop.Any), next = Time.time + time, rate = repeatRate });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal bool done;

		internal void Step()
		{
			if (!routine.MoveNext())
			{
				done = true;
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogException(Exception exception)
		{
			Console.Error.WriteLine(exception);
		}
	}

	/// <summary>
	/// Keeps ints and strings across launches in PlayerPrefs.json under Application.persistentDataPath.
	/// </summary>
	public static class PlayerPrefs
	{
		public class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		static Store store;
		static string loadedFrom;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Store Prefs
		{
			get
			{
				// persistentDataPath can be set here, unlike in Unity. Changing it drops any
				// values not yet saved and reads the file at the new path.
				if (loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					store = File.Exists(FilePath) ? JsonUtility.FromJson<Store>(File.ReadAllText(FilePath)) : new Store();
				}
				return store;
			}
		}

		public static bool HasKey(string key)
		{
			return Prefs.ints.ContainsKey(key) || Prefs.strings.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Prefs.ints.Remove(key);
			Prefs.strings.Remove(key);
		}

		public static int GetInt(string key)
		{
			return Prefs.ints.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			Prefs.ints[key] = value;
		}

		public static string GetString(string key)
		{
			return Prefs.strings.GetValueOrDefault(key, "");
		}

		public static void SetString(string key, string value)
		{
			Prefs.strings[key] = value;
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonUtility.ToJson(Prefs));
		}
	}

	public enum RuntimePlatform { Android }

	public enum SystemLanguage { English, German, Spanish, Turkish }

	public static class Application
	{
		public static RuntimePlatform platform
		{
			// Always Android in this stub, whatever the machine, unlike Unity, which reports the
			// platform it runs on.
			get { return RuntimePlatform.Android; }
		}

		// The device language, from the LANG environment variable.
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				if (lang.StartsWith("tr")) return SystemLanguage.Turkish;
				if (lang.StartsWith("de")) return SystemLanguage.German;
				if (lang.StartsWith("es")) return SystemLanguage.Spanish;
				return SystemLanguage.English;
			}
		}

		public static string persistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "EuchreTable");

		public static void OpenURL(string url)
		{
			// Prints the address instead of opening it, unlike Unity, which hands it to the
			// system.
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj)
		{
			return JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, options);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color white = new Color(1, 1, 1);

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	// A named blank placeholder for the game's art.
	public class Sprite : Object
	{
	}

	public class Canvas : Component
	{
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			// Logs the source's name instead of playing a sound.
			Debug.Log("Sound: " + name);
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		long value { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ShowLeaderboardUI();
	}
}
