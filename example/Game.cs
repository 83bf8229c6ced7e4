/*
 * Game turns lines of text into engine actions. Boot installs Scenes.Build as the builder for
 * later scene loads and builds the start scene before running its two frames. Run splits each line
 * on spaces, skips blank lines and lines whose first word starts with #, echoes the line and then
 * dispatches on that first word. Commands reach objects by name through Find, which also searches
 * inactive objects. Any exception from parsing, a missing argument or the game's own code is
 * caught and printed, so the next line still runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part for the start: boots the game and runs the typed commands (see README).
/// </summary>
public static class Game
{
	/// <summary>
	/// Builds the start scene and runs two frames: the first loads the menu, the second starts it.
	/// </summary>
	public static void Boot()
	{
		// This is set before anything is built, so a LoadScene call made during the frames below
		// reaches Scenes.Build once the frame ends.
		SceneManager.sceneBuilder = Scenes.Build;
		Scenes.Build("start");
		Engine.Frame(0);
		Engine.Frame(0);
	}

	public static void Run(string line)
	{
		// RemoveEmptyEntries keeps repeated spaces from making empty arguments, so a line of only
		// spaces gives no words and is skipped.
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#"))
			return;
		Console.WriteLine("> " + line);
		// A missing word throws IndexOutOfRangeException and a bad number throws FormatException;
		// both are reported by the catch below.
		try
		{
			switch (a[0])
			{
				case "tick":
					Engine.Frame(float.Parse(a[1], CultureInfo.InvariantCulture));
					break;
				case "click":
					// This goes through ISubmitHandler, which a UI Button answers by invoking its
					// onClick listeners.
					ExecuteEvents.Execute(Find(a[1]), new BaseEventData(), ExecuteEvents.submitHandler);
					break;
				case "send":
					// The optional fourth word passes through Argument, so "send Player
					// PlayerSpawn" sends no argument and "send X Set 5" sends the int 5.
					Find(a[1]).SendMessage(a[2], a.Length > 3 ? Argument(a[3]) : null);
					break;
				case "call":
					Call(a[1], a[2], a.Skip(3).ToArray());
					break;
				case "key":
					// Enum.Parse is case-sensitive, so "Escape" parses and "escape" throws; the
					// press is read during the next tick.
					Input.PressKey(Enum.Parse<KeyCode>(a[1]));
					break;
				case "mouse":
					// The button is down only when the fourth word is exactly "down".
					Input.SetMouse(float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture), a.Length > 3 && a[3] == "down");
					break;
				case "enter":
				case "exit":
					// This hands the cursor the named object's Collider, as a trigger contact
					// would.
					Object.FindObjectOfType<VRCursor>().gameObject.SendMessage(a[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(a[1]).GetComponent<Collider>());
					break;
				case "pref":
					// With a value the key is set first; either way, the stored value or "(not
					// set)" is printed.
					if (a.Length > 2)
						PlayerPrefs.SetInt(a[1], int.Parse(a[2]));
					Console.WriteLine(a[1] + " = " + (PlayerPrefs.HasKey(a[1]) ? PlayerPrefs.GetInt(a[1]).ToString() : "(not set)"));
					break;
				case "host":
					// For example, "host 1,2,3" makes the host activity answer GetCustomText with
					// [1, 2, 3].
					UnityPlayerActivity.current.customText = a[1].Split(',').Select(int.Parse).ToArray();
					break;
				case "show":
				case "hide":
					Find(a[1]).SetActive(a[0] == "show");
					break;
				case "look":
					Console.WriteLine(Look(Find(a[1])));
					break;
				default:
					Console.WriteLine("Unknown command " + a[0]);
					break;
			}
		}
		catch (Exception e)
		{
			// Only the message is printed, and whatever the command did before it threw stays
			// done.
			Console.WriteLine("Cannot run that: " + e.Message);
		}
	}

	/// <summary>
	/// The object of that name, inactive ones too.
	/// </summary>
	static GameObject Find(string name)
	{
		// When several objects share a name, the first one enumerated wins.
		Transform found = Object.FindObjectsOfType<Transform>(true).FirstOrDefault(t => t.name == name);
		if (found == null)
			throw new ArgumentException("no object " + name);
		return found.gameObject;
	}

	/// <summary>
	/// A whole number is sent as an int, anything else as a string.
	/// </summary>
	static object Argument(string text)
	{
		int number;
		// For example, "007" is sent as 7 and "-3" as -3, while "3.5" stays a string.
		return int.TryParse(text, out number) ? number : text;
	}

	/// <summary>
	/// A static method of the game's type, the typed arguments taken in order; an Action parameter gets
	/// one that logs that the reward ran.
	/// </summary>
	static void Call(string typeName, string methodName, string[] args)
	{
		// GetType needs the namespace-qualified name and only searches the assembly holding
		// ArmoryManager.
		Type type = typeof(ArmoryManager).Assembly.GetType(typeName) ?? throw new ArgumentException("no type " + typeName);
		// Overloads are matched only by their count of non-Action parameters. First throws
		// InvalidOperationException when no method matches.
		MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Static).First(m => m.Name == methodName
			&& m.GetParameters().Count(p => p.ParameterType != typeof(Action)) == args.Length);
		Queue<string> typed = new Queue<string>(args);
		// Typed words are used up in order. For example, a method (int id, Action done) called
		// with ["3"] receives 3 and the logging action.
		object[] values = method.GetParameters().Select(p => p.ParameterType == typeof(Action)
			? (object)(Action)(() => Console.WriteLine("[start] the reward ran"))
			: Convert.ChangeType(typed.Dequeue(), p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		// An exception thrown inside the method arrives wrapped in TargetInvocationException, so
		// Run prints the wrapper's message.
		object result = method.Invoke(null, values);
		if (method.ReturnType != typeof(void))
			Console.WriteLine(methodName + " = " + result);
	}

	static string Look(GameObject go)
	{
		// activeInHierarchy reports an active object under a hidden parent as "hidden".
		List<string> shown = new List<string> { go.activeInHierarchy ? "shown" : "hidden" };
		RectTransform rect = go.transform as RectTransform;
		// UI objects report their anchored position; all other objects report their world
		// position.
		shown.Add(rect != null ? "anchored at " + rect.anchoredPosition : "at " + go.transform.position);
		Text text = go.GetComponent<Text>();
		if (text != null)
			shown.Add("text \"" + text.text + "\"" + (text.enabled ? "" : " (off)"));
		Image image = go.GetComponent<Image>();
		if (image != null)
			shown.Add("sprite " + (image.sprite != null ? image.sprite.name : "none"));
		Toggle toggle = go.GetComponent<Toggle>();
		if (toggle != null)
			shown.Add("isOn " + toggle.isOn);
		Selectable selectable = go.GetComponent<Selectable>();
		if (selectable != null && selectable.isPointerInside)
			shown.Add("pointer inside");
		Renderer renderer = go.GetComponent<Renderer>();
		if (renderer != null)
			shown.Add("material " + (renderer.material != null ? renderer.material.name : "none"));
		Canvas canvas = go.GetComponent<Canvas>();
		if (canvas != null)
			shown.Add("camera " + (canvas.worldCamera != null ? canvas.worldCamera.name : "none") + ", plane distance " + canvas.planeDistance);
		// The result looks like "Name: shown, at (0.00, 0.00, 2.00), text \"...\"".
		return go.name + ": " + string.Join(", ", shown);
	}
}
