using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One item of an armoury list. Its Button's click is wired to Click, which selects the item.
/// </summary>
public class ArmoryItemButton : MonoBehaviour
{
	public ArmoryManager.ItemType itemType;
	public int itemId;
	public Image icon;
	public Text priceText;
	public GameObject selectionFrame;

	public bool GetUnlockedStatus()
	{
		return ObjectFinder.GetArmorymanager().CheckIsUnlocked(itemType, itemId);
	}

	public Sprite GetItemSprite()
	{
		return icon.sprite;
	}

	public void Click()
	{
		ObjectFinder.GetArmorymanager().SelectItem(itemType, itemId);
	}
}
