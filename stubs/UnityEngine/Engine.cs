// Stand-in only, no Unity API: the engine's player loop, which the start drives. It runs the script
// messages as Unity does (Awake and OnEnable when an object first becomes active in the hierarchy,
// OnDisable when it stops being so, Start before a script's first Update, then Update and LateUpdate
// each frame) and loads the scene that SceneManager.LoadScene asked for at the end of the frame.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Advances Time.time by seconds, then runs one frame.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.time += seconds;
			foreach (MonoBehaviour script in Running().Where(s => !s.started))
			{
				script.started = true;
				Send(script, "Start");
			}
			foreach (string message in new[] { "Update", "LateUpdate" })
				foreach (MonoBehaviour script in Running())
					Send(script, message);
			Input.EndFrame();

			string scene = SceneManager.pending;
			if (scene == null)
				return;
			SceneManager.pending = null;
			foreach (GameObject root in GameObject.all.Where(g => g.transform.parent == null && !g.keptOnLoad).ToArray())
				Unload(root);
			SceneManager.sceneBuilder(scene);
		}

		/// <summary>
		/// Clears the objects and every stand-in's state, so a test starts the game afresh; Time.time
		/// keeps running.
		/// </summary>
		public static void Reset()
		{
			GameObject.all.Clear();
			SceneManager.pending = null;
			PlayerPrefs.DeleteAll();
			Input.EndFrame();
			UnityPlayerActivity.current = new UnityPlayerActivity();
			AppodealAds.Unity.Api.Appodeal.disabledNetworks.Clear();
			AppodealAds.Unity.Api.Appodeal.locationPermissionCheck = true;
			AppodealAds.Unity.Api.Appodeal.writeExternalStoragePermissionCheck = true;
			AppodealAds.Unity.Api.Appodeal.autoCache = false;
			AppodealAds.Unity.Api.Appodeal.appKey = null;
			GooglePlayGames.PlayGamesSavedGames.saves.Clear();
		}

		/// <summary>
		/// Activates the roots of a scene that was built inactive all at once, as a scene file loads:
		/// every object is active before the first Awake runs.
		/// </summary>
		public static void ActivateScene(params GameObject[] roots)
		{
			foreach (GameObject root in roots)
				root.active = true;
			foreach (GameObject root in roots)
				Activate(root);
		}

		private static MonoBehaviour[] Running()
		{
			return GameObject.all.ToArray().SelectMany(g => g.GetComponents<MonoBehaviour>())
				.Where(s => s.onEnableCalled && s.gameObject.activeInHierarchy).ToArray();
		}

		internal static void Enable(Component component)
		{
			MonoBehaviour script = component as MonoBehaviour;
			if (script == null)
				return;
			if (!script.awoken)
			{
				script.awoken = true;
				Send(script, "Awake");
			}
			if (script.enabled && !script.onEnableCalled && script.gameObject.activeInHierarchy)
			{
				script.onEnableCalled = true;
				Send(script, "OnEnable");
			}
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component component in go.GetComponents<Component>())
				if (go.activeInHierarchy)
					Enable(component);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy)
					Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Deactivate(child.gameObject);
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>().Where(s => s.onEnableCalled))
			{
				script.onEnableCalled = false;
				Send(script, "OnDisable");
			}
		}

		private static void Unload(GameObject go)
		{
			if (go.activeInHierarchy)
				Deactivate(go);
			go.destroyed = true;
			GameObject.all.Remove(go);
			foreach (Transform child in go.transform.children)
				Unload(child.gameObject);
		}

		/// <summary>
		/// Calls the script's method of that name, private or inherited, if it has one; an exception it
		/// throws is logged and the frame goes on, as in Unity.
		/// </summary>
		internal static bool Send(MonoBehaviour script, string methodName, object value = null)
		{
			for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public
					| BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (method == null)
					continue;
				try
				{
					method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
				}
				catch (TargetInvocationException e)
				{
					Debug.LogError(e.InnerException);
				}
				return true;
			}
			return false;
		}
	}
}
