using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game's scenes by name.
/// </summary>
public static class SceneLoader
{
	public static void LoadLevel(string levelName)
	{
		SceneManager.LoadScene(levelName);
	}
}
