using UnityEngine;

/// <summary>
/// The player's level, stored from 0 and shown one higher, and the level badges.
/// </summary>
public class ExperienceVisualizer : MonoBehaviour
{
	public static string levelKey = "PlayerLevel";

	/// <summary>
	/// The badge of stored level i is levelSprites[i].
	/// </summary>
	public Sprite[] levelSprites;

	public static int GetCurrentLevel()
	{
		return PlayerPrefs.GetInt(levelKey, 0);
	}

	public static Sprite GetLevelSprite(int level)
	{
		return FindObjectOfType<ExperienceVisualizer>().levelSprites[level];
	}
}
