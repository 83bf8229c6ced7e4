using UnityEngine;

/// <summary>
/// The player's crystals, kept in PlayerPrefs.
/// </summary>
public static class CrystalsManager
{
	public static string crystalsKey = "Crystals";

	public static int GetCrystalsCount()
	{
		return PlayerPrefs.GetInt(crystalsKey, 0);
	}

	public static void ChangeCrystalsCount(int delta)
	{
		PlayerPrefs.SetInt(crystalsKey, GetCrystalsCount() + delta);
		PlayerPrefs.Save();
	}
}
