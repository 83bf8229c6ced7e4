using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The item buttons of one item type, found among its children, and the info panel that shows the
/// selected item.
/// </summary>
public class ArmoryItemList : MonoBehaviour
{
	public ArmoryManager.ItemType itemType;
	public Image infoImage;
	public Text infoText;

	private ArmoryItemButton activeArmItemButton;

	/// <summary>
	/// Marks the button of id selected and the others not; no button is active when none has id.
	/// </summary>
	public void VisualiseButtonSelection(int id)
	{
		activeArmItemButton = GetButton(id);
		foreach (ArmoryItemButton button in GetComponentsInChildren<ArmoryItemButton>(true))
			button.selectionFrame.SetActive(button == activeArmItemButton);
	}

	public ArmoryItemButton GetActiveArmItemButton()
	{
		return activeArmItemButton;
	}

	/// <summary>
	/// Shows the item's icon and its translated name, whose key is the type followed by the id,
	/// e.g. "Primary1".
	/// </summary>
	public void UpdateInfoPanel(int id)
	{
		infoImage.sprite = GetButton(id).GetItemSprite();
		infoText.text = LocalisationManager.Translate(itemType.ToString() + id);
	}

	public void SetButtonsPrices()
	{
		foreach (ArmoryItemButton button in GetComponentsInChildren<ArmoryItemButton>(true))
			button.priceText.text = GameDataContainer.GetItemStats(itemType, button.itemId).Price.ToString();
	}

	private ArmoryItemButton GetButton(int id)
	{
		foreach (ArmoryItemButton button in GetComponentsInChildren<ArmoryItemButton>(true))
			if (button.itemId == id)
				return button;
		return null;
	}
}
