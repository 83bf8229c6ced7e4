using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's texts, read once from Resources/Localisation.txt: a line a text, "key=translation".
/// </summary>
public static class LocalisationManager
{
	private static Dictionary<string, string> translations;

	/// <summary>
	/// A key without a translation is returned as it is.
	/// </summary>
	public static string Translate(string key)
	{
		if (translations == null)
		{
			translations = new Dictionary<string, string>();
			foreach (string line in Resources.Load<TextAsset>("Localisation").text.Split('\n'))
			{
				int split = line.IndexOf('=');
				if (split > 0)
					translations[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
			}
		}
		string translation;
		return translations.TryGetValue(key, out translation) ? translation : key;
	}

	/// <summary>
	/// Every Text under root, inactive ones too, that holds a key shows its translation.
	/// </summary>
	public static void Initialise(GameObject root)
	{
		foreach (Text text in root.GetComponentsInChildren<Text>(true))
			text.text = Translate(text.text);
	}
}
