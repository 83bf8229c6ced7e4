using UnityEngine;

/// <summary>
/// Tints the renderers of the player it sits on.
/// </summary>
public class MaterialManager : MonoBehaviour
{
	/// <summary>
	/// A spawned player wears the material that is equipped.
	/// </summary>
	void OnEnable()
	{
		SetMaterial(MaterialCollectionManager.activeMaterial);
	}

	public void SetDefaultMaterial(int id)
	{
		SetMaterial(MaterialCollectionManager.GetMaterial(id));
	}

	private void SetMaterial(Material material)
	{
		foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
			r.material = material;
	}
}
