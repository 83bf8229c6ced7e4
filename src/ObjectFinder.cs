using UnityEngine;

/// <summary>
/// Finds the live objects of the loaded scene that the other scripts reach by type.
/// </summary>
public static class ObjectFinder
{
	public static ArmoryManager GetArmorymanager()
	{
		return Object.FindObjectOfType<ArmoryManager>();
	}

	public static UIManager GetUIManager()
	{
		return Object.FindObjectOfType<UIManager>();
	}

	public static MenuManager GetMenuManager()
	{
		return Object.FindObjectOfType<MenuManager>();
	}

	public static Camera GetCamera()
	{
		return Object.FindObjectOfType<Camera>();
	}

	/// <summary>
	/// Null in a scene without a spawner; callers check.
	/// </summary>
	public static PlayerSpawner GetPlayerSpawner()
	{
		return Object.FindObjectOfType<PlayerSpawner>();
	}
}
