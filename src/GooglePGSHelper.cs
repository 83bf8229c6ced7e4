using System.Text;
using GooglePlayGames;

/// <summary>
/// Keeps the player's progress in the Google Play Games cloud save.
/// </summary>
public static class GooglePGSHelper
{
	public static string saveName = "progress";

	/// <summary>
	/// With fromCloud false, writes the crystals and the items owned to the cloud save, a line each:
	/// "Crystals=120", then "Primary1=1" for each item owned. Reading the save back (true) is not
	/// called yet.
	/// </summary>
	public static void CloudSynchronise(bool fromCloud)
	{
		StringBuilder save = new StringBuilder(CrystalsManager.crystalsKey + "=" + CrystalsManager.GetCrystalsCount());
		foreach (ArmoryItemButton item in ObjectFinder.GetArmorymanager().GetComponentsInChildren<ArmoryItemButton>(true))
			if (item.GetUnlockedStatus())
				save.Append("\n" + item.itemType + item.itemId + "=1");
		PlayGamesSavedGames.Commit(saveName, Encoding.UTF8.GetBytes(save.ToString()));
	}
}
