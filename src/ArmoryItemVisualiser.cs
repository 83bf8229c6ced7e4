using UnityEngine;

/// <summary>
/// The previews of one item type under the armoury's demo transform; previews[i] shows the item
/// itemIds[i].
/// </summary>
public class ArmoryItemVisualiser : MonoBehaviour
{
	public ArmoryManager.ItemType itemType;
	public int[] itemIds;
	public GameObject[] previews;

	/// <summary>
	/// Shows the preview of id and hides the others; a call for another type changes nothing.
	/// </summary>
	public void ActivateItem(ArmoryManager.ItemType it, int id)
	{
		if (it != itemType)
			return;
		for (int i = 0; i < previews.Length; i++)
			previews[i].SetActive(itemIds[i] == id);
	}
}
