// Stand-in for the rest of the Unity engine that the game calls (a plain replacement, not the
// engine): vectors, time, input, logging, PlayerPrefs kept in memory, the platform (the Android device
// the game ships for), random numbers, attributes, resources, scenes and the small components.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public static class Time
	{
		private static float now;

		/// <summary>
		/// As in Unity, the clock may not be read while a component is constructed (which is also
		/// when its type's static initialiser first runs).
		/// </summary>
		public static float time
		{
			get
			{
				if (GameObject.constructing > 0)
					throw new InvalidOperationException("Time.time is not allowed in a component's constructor; read it in Awake or Start");
				return now;
			}
			internal set { now = value; }
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	/// <summary>
	/// SetMouse and PressKey are stand-in only: the start's input, read during the next frame.
	/// </summary>
	public static class Input
	{
		private static bool mouseDown;
		private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static void SetMouse(float x, float y, bool down)
		{
			mousePosition = new Vector3(x, y, 0);
			mouseDown = down;
		}

		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		internal static void EndFrame()
		{
			mouseDown = false;
			keysDown.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("[log] " + message); }

		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static bool HasKey(string key) { return ints.ContainsKey(key); }

		public static void Save() { }

		public static void DeleteAll() { ints.Clear(); }
	}

	public enum RuntimePlatform
	{
		Android = 11
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		/// <summary>
		/// The maximum is excluded.
		/// </summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public class SerializeField : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>
	/// Reads the text files shipped in the game's Resources folder, copied beside the program.
	/// </summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } as T : null;
		}
	}

	public class Sprite : Object { }

	public class Material : Object { }

	public class Camera : Behaviour { }

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
		public float planeDistance = 100;
	}

	public class Collider : Component { }

	public class Renderer : Component
	{
		public Material material;
	}

	/// <summary>
	/// Plays no sound: each Play is counted and printed.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public int timesPlayed;

		public void Play()
		{
			timesPlayed++;
			Console.WriteLine("[audio] " + name + " plays");
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Stand-in only: the start's builder, which the engine hands the scene asked for once the
		/// frame ends.
		/// </summary>
		public static Action<string> sceneBuilder;
		internal static string pending;

		public static void LoadScene(string sceneName) { pending = sceneName; }
	}
}
