using UnityEngine;

/// <summary>
/// The menu's UI manager; it also opens the get-crystals screen when a purchase falls short.
/// </summary>
public class MenuManager : UIManager
{
	public GameObject getCrystalsScreen;

	public void ShowGetCrystalsScreen()
	{
		getCrystalsScreen.SetActive(true);
	}
}
