using UnityEngine;

/// <summary>
/// Spawns the player model that is equipped when the scene starts and whenever the armoury changes it.
/// </summary>
public class PlayerSpawner : MonoBehaviour
{
	/// <summary>
	/// The models by player model id, each inactive until spawned.
	/// </summary>
	public OwnerPlayerController[] playerModels;

	public OwnerPlayerController OwnerPlayerController { get; private set; }

	void Start()
	{
		PlayerSpawn();
	}

	public void PlayerSpawn()
	{
		int id = PlayerPrefs.GetInt(ArmoryManager.playerKey, 0);
		for (int i = 0; i < playerModels.Length; i++)
			playerModels[i].gameObject.SetActive(i == id);
		OwnerPlayerController = playerModels[id];
		Debug.Log("Player spawned with model " + id);
	}
}
