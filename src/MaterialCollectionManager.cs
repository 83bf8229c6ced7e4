using UnityEngine;

/// <summary>
/// The player materials by material id; the one equipped (ActivePlayerMatSet) is the active material.
/// </summary>
public class MaterialCollectionManager : MonoBehaviour
{
	public Material[] materials;
	public static Material activeMaterial;

	private static MaterialCollectionManager instance;

	void Awake()
	{
		instance = this;
		UpdateActiveMaterial();
	}

	public static Material GetMaterial(int id)
	{
		return instance.materials[id];
	}

	public static void UpdateActiveMaterial()
	{
		activeMaterial = GetMaterial(PlayerPrefs.GetInt(ArmoryManager.matSetKey, 0));
	}
}
