/*
 * A category button for the armory: it looks up the managers in Awake, switches the ArmoryManager
 * to its itemType on click and calls clickPlay, and shows the sprite the manager passes to
 * SetImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmoryTypeButton : MonoBehaviour
{
	public ArmoryManager.ItemType itemType;
	public Image bgImage;

	private ArmoryManager armoryManager;
	private UIManager uiManager;

	void Awake()
	{
		armoryManager = ObjectFinder.GetArmorymanager();
		uiManager = ObjectFinder.GetUIManager();
	}

	public void ChangeMode()
	{
		armoryManager.ChangeMode(itemType);
		uiManager.clickPlay();
	}

	public void SetImage(Sprite sprite)
	{
		if(bgImage != null)
			bgImage.sprite = sprite;
	}
}
