/*
 * Drives the armory screen: choosing a category, previewing an item, buying or equipping it, and
 * switching between three saved equipment sets. Awake collects the child type buttons, item lists
 * and item buttons, plus the visualisers under demotransform, wires the set toggles and loads the
 * equipped ids. After that, ChangeMode shows one ItemType's list (or the overview for Armory),
 * SelectItem previews an id and picks the Buy, Activate or level-requirement button, and EquipItem
 * commits the choice. Equipped ids live in eight fields mirrored in PlayerPrefs under a plain key
 * for the current equipment and under that key suffixed with the set number. Unlocks are separate
 * PlayerPrefs flags keyed by a type prefix plus the id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages all logic regarding the IGI armoury
/// </summary>
public class ArmoryManager : MonoBehaviour
{
	/// <summary>
	/// Raised by ChangeAutopilotEquipment with the equipped id when the equipped type is not a
	/// player model, material, drone, perk or melee item; the static event is null-checked before
	/// raising, so no subscriber is required.
	/// </summary>
	public delegate void SelectWeaponEvent(int weaponId);
	public static event SelectWeaponEvent OnSelectWeaponEvent;

	/// <summary>
	/// Serves both as item category and as screen mode: Armory is the overview, in which the action
	/// buttons are hidden and no single item is previewed.
	/// </summary>
	public enum ItemType
	{
        Primary,
		Explosive,
		Energy,
		PlayerModel,
		SuppotDrone,
		Material, 
		Perk,
		Melee,
        Armory
    }
	/// <summary>
	/// Selects which of the three action buttons SetButtonMode shows; None hides them all.
	/// </summary>
	public enum ArmoryButtonMode
	{
		None,
        Buy,
        Activate,
		LevelReq
	}

	public Text itemPriceText;
	public Text itemLevelReqText;
	public Image itemLevelReqImage;
	/// <summary>
	/// Root under which the preview visualisers are collected; when null, none are found and
	/// ActivateItem has nothing to update.
	/// </summary>
	public GameObject demotransform;

	public RectTransform btnActivate;
	public RectTransform btnBuy;
	public RectTransform btnLevelReq;
	public RectTransform equippedPanel;

	public Toggle toggleSet0;
	public Toggle toggleSet1;
	public Toggle toggleSet2;

	/// <summary>
	/// Current screen mode set by ChangeMode; while it is Armory, ActivateItem ignores melee items,
	/// and OnEnable uses it to decide whether to reopen a category.
	/// </summary>
	private ItemType lastActivatedItemType = ItemType.Armory;
	[SerializeField]
	private ItemType activeItemType;
	[SerializeField]
	private ArmoryItemList activeArmoryItemList;
	[SerializeField]
	private int activeItemId;

	/// <summary>
	/// Copied from activeItemId in OnDisable so OnEnable can reselect the item that was being
	/// previewed when the screen closed.
	/// </summary>
	private int lastActivatedItemId;

	[SerializeField]
	private int activeItemPrice;
	[SerializeField]
	private int activeItemLevReq;
	[SerializeField]
	private bool activeItemUnlocked;
	[SerializeField]
	private int activeSetNum = 0;

	private ArmoryItemButton activeArmoryItemButton;

	/// <summary>
	/// Equipped ids per category, the values GetActItemIdByType and CheckIsEquiped read.
	/// </summary>
	private int activePrimaryWeaponId;
	private int activeExplosiveWeaponId;
	private int activeEnergyWeaponId;
	private int activePlayerModelId;
	private int activeSupportDroneId;
	private int activePlayerMaterial;
    private int activePlayerPerk = 0;
    private int activeMeleeWeaponId;

    /// <summary>
    /// Plain keys hold the current equipment and the same key plus a set number holds that set's
    /// copy; each Unl_ prefix is joined with an item id to form an unlock flag, e.g. WeapUnl_ with
    /// id 12 gives WeapUnl_12.
    /// </summary>
    public static string primaryWeaponKey      = "ActivePrimaryWeaponId";
	public static string explosiveWeaponKey    = "ActiveExplosiveWeaponId";
	public static string energyWeaponKey       = "ActiveEnergyWeaponId";
    public static string meleeWeaponKey       = "ActiveMeleeWeaponId";
    public static string droneKey              = "ActiveDroneModel";
	public static string playerKey             = "ActivePlayerModel";
	public static string matSetKey             = "ActivePlayerMatSet";
	public static string perkKey               = "ActivePlayerPerk";
	public static string drUnl                 = "DroneModelUnlocked_";
	public static string plUnl                 = "PlayerModelUnlocked_";
	public static string mtUnl                 = "MatUnl_";
	public static string wpUnl                 = "WeapUnl_";
    public static string peUnl                 = "PerkUnl_";
    public static string mwUnl                 = "MWUnl_";
    public static string actSetKey             = "ActiveSet";
	public static string set0                  = "Set0";
	public static string set1                  = "Set1";
	public static string set2                  = "Set2";

	private List<ArmoryTypeButton> armoryTypeButtons = new List<ArmoryTypeButton>();
	private List<ArmoryItemList> armoryItemLists = new List<ArmoryItemList>();
	private List<ArmoryItemButton> armoryItemButtons = new List<ArmoryItemButton>();
	private List<ArmoryItemVisualiser> armoryItemVisualisers = new List<ArmoryItemVisualiser>();

	/// <summary>
	/// Action buttons are shown or hidden by moving their anchored position between these two
	/// points rather than by toggling their GameObjects.
	/// </summary>
	private Vector2 btnActivePos = new Vector2 (0, 0);
	private Vector2 btnHidePos = new Vector2 (0, -500);

	public bool initialized = false;

	/// <summary>
	/// Set true only at the end of FindComponents, so a SetEquipment call triggered by the initial
	/// toggle assignment does not respawn the player.
	/// </summary>
	private bool setSelectedOnStart = false;

	/// <summary>
	/// Collecting children here means the lists exist before the first OnEnable, which Unity calls
	/// after Awake.
	/// </summary>
	void Awake()
	{
		FindComponents();
	}

	private void OnEnable()
	{
		// Nothing is restored until FindComponents has completed.
		if(!initialized){
			return;
		}
		// Reopening on the overview previews the equipped primary weapon. Otherwise the last
		// category is reopened, and when its saved id is above 0 that item is reselected; for 0,
		// ChangeMode has already selected the equipped one.
		if(lastActivatedItemType == ItemType.Armory){
			ChangeMode(ItemType.Armory);
			activeItemType = ItemType.Primary;
			activeItemId = activePrimaryWeaponId;
			ActivateItem(activeItemType, activeItemId);
		}else{
			ChangeMode(lastActivatedItemType);
			if(lastActivatedItemId > 0)
				SelectItem(lastActivatedItemType, lastActivatedItemId);
		}
        // Undoes OnDisable, which deactivates the visualisers.
        for (int i = 0; i < armoryItemVisualisers.Count; i++)
        {
            armoryItemVisualisers[i].gameObject.SetActive(true);
        }
    }

    public void CloseShop()
    {
        ChangeMode(ItemType.Armory);
    }

    /// <summary>
    /// An unlocked item is stored at once; a locked one is bought only if the crystal count covers
    /// activeItemPrice. Example: price 300 with 250 crystals opens the get-crystals screen and
    /// changes nothing; with 300 crystals the id is stored, the unlock flag saved, 300 deducted and
    /// the overview shown.
    /// </summary>
    public void EquipItem(){
        if (activeItemUnlocked){
            SetActItemIdByType(activeItemType, activeItemId);
            ChangeMode(ItemType.Armory);
            ChangeAutopilotEquipment(activeItemType, activeItemId);
        }
        else{
            if (CrystalsManager.GetCrystalsCount() >= activeItemPrice)
            {
                SetActItemIdByType(activeItemType, activeItemId);
                SaveUnlock(activeItemType, activeItemId);
                CrystalsManager.ChangeCrystalsCount(-activeItemPrice);
                ChangeMode(ItemType.Armory);
                ChangeAutopilotEquipment(activeItemType, activeItemId);
                //if platform android must making cloud save oper
                if (Application.platform == RuntimePlatform.Android)
                {
                    GooglePGSHelper.CloudSynchronise(false);
                }
            }
            else
                ObjectFinder.GetMenuManager().ShowGetCrystalsScreen();
        }
    }

    /// <summary>
    /// Relies on activeArmoryItemList already being the list for this type, which ChangeMode sets
    /// before calling here. The unlocked state comes from the list's selected button, while price
    /// and level requirement are read from GameDataContainer only for locked items.
    /// </summary>
    public void SelectItem(ItemType it, int id){
        activeItemType = it;
        activeItemId = id;
        activeArmoryItemList.VisualiseButtonSelection(id);
        activeArmoryItemButton = activeArmoryItemList.GetActiveArmItemButton();
        activeItemUnlocked = activeArmoryItemButton.GetUnlockedStatus();
        UpdateInfoPannel();
        ActivateItem(activeItemType, activeItemId);

        if (activeItemUnlocked){
            SetButtonMode(ArmoryButtonMode.Activate);
        }else{
            ItemStats itst = GameDataContainer.GetItemStats(it, id);
            activeItemPrice = itst.Price;
            activeItemLevReq = itst.LevelRequirement;
            // An item can be bought when its requirement is at most the current level; otherwise
            // the label shows the requirement plus one. Example: requirement 4 at level 3 shows
            // the level-requirement button labelled 5; at level 4 the Buy button with the price
            // appears.
            if(activeItemLevReq <= ExperienceVisualizer.GetCurrentLevel()){
                itemPriceText.text = activeItemPrice.ToString();
                SetButtonMode(ArmoryButtonMode.Buy);
            }else{
                itemLevelReqText.text = (activeItemLevReq+1).ToString();
                itemLevelReqImage.sprite = ExperienceVisualizer.GetLevelSprite(activeItemLevReq);
                SetButtonMode(ArmoryButtonMode.LevelReq);
            }
        }
    }

    /// <summary>
    /// Skipped while the armory is inactive, since SelectItem drives the item list and the
    /// visualisers.
    /// </summary>
    public void ReselectItem()
    {
        if (!gameObject.activeInHierarchy)
            return;
        SelectItem(activeItemType, activeItemId);
    }

    /// <summary>
    /// Forwards the id to every visualiser, except that melee items are not forwarded in overview
    /// mode.
    /// </summary>
    private void ActivateItem(ItemType it, int id){
        if(lastActivatedItemType == ItemType.Armory && it == ItemType.Melee)
            return;
        for (int i = 0; i < armoryItemVisualisers.Count; i++){
           armoryItemVisualisers[i].ActivateItem(it, id);
        }
    }

    /// <summary>
    /// Sets the mode first, so ActivateItem's melee check and OnEnable see the new one. Every list
    /// whose itemType matches stays active and all others are deactivated; the last match becomes
    /// activeArmoryItemList, and when none matches the previous list is kept.
    /// </summary>
    public void ChangeMode(ItemType itemType){
		lastActivatedItemType = itemType;
        for (int i = 0; i < armoryItemLists.Count; i++){
            if (armoryItemLists[i].itemType == itemType){
                armoryItemLists[i].gameObject.SetActive(true); 
                activeArmoryItemList = armoryItemLists[i];
            }
            else
                armoryItemLists[i].gameObject.SetActive(false);
        }

        // Overview: hides the action buttons, gives each type button the sprite of its equipped
        // item, and re-sends the equipped drone, model, material and perk to the visualisers, plus
        // the weapon when the previewed type is a weapon.
        if(itemType == ItemType.Armory){
            HideButtons();
            for (int i = 0; i < armoryTypeButtons.Count; i++){
                armoryTypeButtons[i].SetImage(GetActiveSpriteByType(armoryTypeButtons[i].itemType));
                ActivateItem(ItemType.SuppotDrone, activeSupportDroneId);
				ActivateItem(ItemType.PlayerModel, activePlayerModelId);
				ActivateItem(ItemType.Material, activePlayerMaterial);
                ActivateItem(ItemType.Perk, activePlayerPerk);
                ActivateItem(ItemType.Melee, activeMeleeWeaponId);
                if (IsWeaponType(activeItemType))
                    ActivateItem(activeItemType, GetActItemIdByType(activeItemType));
            }
		}else{
			// Entering a category starts by previewing the item of that type that is currently
			// equipped.
			activeItemType = itemType;
			SelectItem(itemType, GetActItemIdByType(itemType));
        }
    }

    /// <summary>
    /// A new player model respawns the player; a material becomes the default on the spawned
    /// player's MaterialManager if both exist; drones, perks and melee do nothing here; every other
    /// type raises OnSelectWeaponEvent.
    /// </summary>
    private void ChangeAutopilotEquipment(ItemType it, int id)
    {
        if (it == ItemType.PlayerModel)
        {
            if (ObjectFinder.GetPlayerSpawner() != null)
                ObjectFinder.GetPlayerSpawner().PlayerSpawn();
        }else if (it == ItemType.Material){
            PlayerSpawner PS = ObjectFinder.GetPlayerSpawner();
            if (PS != null && PS.OwnerPlayerController != null)
            {
                PS.OwnerPlayerController.GetComponent<MaterialManager>().SetDefaultMaterial(id);
            }
        }
        else if(it != ItemType.SuppotDrone && it != ItemType.Perk && it != ItemType.Melee)
        {
            if (OnSelectWeaponEvent != null)
                OnSelectWeaponEvent(id);
        }
    }

	/// <summary>
	/// Hides all three buttons first so that at most one is visible; None leaves them all hidden.
	/// </summary>
	private void SetButtonMode(ArmoryButtonMode mode)
	{
		btnActivate.anchoredPosition = btnHidePos;
		btnBuy.anchoredPosition = btnHidePos;
		btnLevelReq.anchoredPosition = btnHidePos;
		switch(mode)
		{
            case (ArmoryButtonMode.Buy):
                btnBuy.anchoredPosition = btnActivePos;
				break;
            case (ArmoryButtonMode.Activate):
                btnActivate.anchoredPosition = btnActivePos;
				break;
            case (ArmoryButtonMode.LevelReq):
                btnLevelReq.anchoredPosition = btnActivePos;
				break;
		}
	}

    /// <summary>
    /// Every preview refresh also goes through YAdsController.ShowInsert before the list updates
    /// its info panel for activeItemId.
    /// </summary>
    private void UpdateInfoPannel()
    {
        YAdsController.ShowInsert(10, "军械库各类选项_插屏");
        activeArmoryItemList.UpdateInfoPanel(activeItemId);
    }

    private void HideButtons(){
		btnActivate.anchoredPosition = btnHidePos;
		btnBuy.anchoredPosition = btnHidePos;
		btnLevelReq.anchoredPosition = btnHidePos;
	}

    /// <summary>
    /// Returns the sprite of the button whose type and id match the equipped item, or null when no
    /// collected button matches.
    /// </summary>
    public Sprite GetActiveSpriteByType(ItemType it){
        int activeId = GetActItemIdByType(it);
        for (int i = 0; i < armoryItemButtons.Count; i++){
            if (armoryItemButtons[i].itemType == it && armoryItemButtons[i].itemId == activeId)
                return armoryItemButtons[i].GetItemSprite();
        }
        return null;
    }

    /// <summary>
    /// Armory and any unlisted value fall back to the primary weapon id.
    /// </summary>
    private int GetActItemIdByType(ItemType it){
        switch (it)
        {
            case ItemType.Primary:
                return activePrimaryWeaponId;

            case ItemType.Explosive:
                return activeExplosiveWeaponId;

            case ItemType.Energy:
                return activeEnergyWeaponId;

            case ItemType.PlayerModel:
                return activePlayerModelId;

            case ItemType.SuppotDrone:
                return activeSupportDroneId;

            case ItemType.Material:
                return activePlayerMaterial;

            case ItemType.Perk:
                return activePlayerPerk;

            case ItemType.Melee:
                return activeMeleeWeaponId;
        }

        return activePrimaryWeaponId;
    }

    bool IsWeaponType(ItemType it)
    {
        return it == ItemType.Primary || it == ItemType.Explosive || it == ItemType.Energy;
    }

    /// <summary>
    /// Writes both the plain key and the key for activeSetNum, so the change affects the current
    /// equipment and is kept in the set. Example: equipping explosive 23 in set 2 writes 23 to
    /// ActiveExplosiveWeaponId and ActiveExplosiveWeaponId2. Materials also refresh
    /// MaterialCollectionManager after storing.
    /// </summary>
    private void SetActItemIdByType(ItemType it, int id){
        switch (it)
        {
            case ItemType.Primary:
                activePrimaryWeaponId = id;
                PlayerPrefs.SetInt(primaryWeaponKey, activePrimaryWeaponId);
                PlayerPrefs.SetInt(primaryWeaponKey + activeSetNum, activePrimaryWeaponId);
                break;

            case ItemType.Explosive:
                activeExplosiveWeaponId = id;
                PlayerPrefs.SetInt(explosiveWeaponKey, activeExplosiveWeaponId);
                PlayerPrefs.SetInt(explosiveWeaponKey + activeSetNum, activeExplosiveWeaponId);
                break;

            case ItemType.Energy:
                activeEnergyWeaponId = id;
                PlayerPrefs.SetInt(energyWeaponKey, activeEnergyWeaponId);
                PlayerPrefs.SetInt(energyWeaponKey + activeSetNum, activeEnergyWeaponId);
                break;

            case ItemType.PlayerModel:
                activePlayerModelId = id;
                PlayerPrefs.SetInt(playerKey, activePlayerModelId);
                PlayerPrefs.SetInt(playerKey + activeSetNum, activePlayerModelId);
            break;

            case ItemType.SuppotDrone:
                activeSupportDroneId = id;
                PlayerPrefs.SetInt(droneKey, activeSupportDroneId);
                PlayerPrefs.SetInt(droneKey + activeSetNum, activeSupportDroneId);
                break;

            case ItemType.Material:
                activePlayerMaterial = id;
                PlayerPrefs.SetInt(matSetKey, activePlayerMaterial);
                PlayerPrefs.SetInt(matSetKey + activeSetNum, activePlayerMaterial);
                MaterialCollectionManager.UpdateActiveMaterial();
                break;

            case ItemType.Perk:
                activePlayerPerk = id;
                PlayerPrefs.SetInt(perkKey, activePlayerPerk);
                PlayerPrefs.SetInt(perkKey + activeSetNum, activePlayerPerk);
                break;
            
            case ItemType.Melee:
                activeMeleeWeaponId = id;
                PlayerPrefs.SetInt(meleeWeaponKey, activeMeleeWeaponId);
                PlayerPrefs.SetInt(meleeWeaponKey + activeSetNum, activeMeleeWeaponId);
                break;
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// An item counts as unlocked when its flag is above 0, and a missing key reads as 0. Primary,
    /// Explosive and Energy share the WeapUnl_ prefix, so one id maps to a single flag for all
    /// three.
    /// </summary>
    public bool CheckIsUnlocked(ItemType it, int id){
        return PlayerPrefs.GetInt(GetPlayerPrefsPrefics(it) + id.ToString(), 0) > 0;
    }

    public bool CheckIsEquiped(ItemType it, int id)
    {
        return GetActItemIdByType(it) == id;
	}

    /// <summary>
    /// The flag is written only while the DamageShown pref is 0 or absent; otherwise a purchase
    /// stores the equipped id but no unlock flag.
    /// </summary>
    private void SaveUnlock(ItemType it, int id){
        if (PlayerPrefs.GetInt("DamageShown", 0) == 0)
        {
            PlayerPrefs.SetInt(GetPlayerPrefsPrefics(it) + id.ToString(), 1);
            PlayerPrefs.Save();
        }
    }

	private void SaveAllActiveIds()
	{
		PlayerPrefs.SetInt(primaryWeaponKey + activeSetNum, activePrimaryWeaponId);
        PlayerPrefs.SetInt(explosiveWeaponKey + activeSetNum, activeExplosiveWeaponId);
        PlayerPrefs.SetInt(energyWeaponKey + activeSetNum, activeEnergyWeaponId);
        PlayerPrefs.SetInt(meleeWeaponKey + activeSetNum, activeMeleeWeaponId);
        PlayerPrefs.SetInt(droneKey + activeSetNum, activeSupportDroneId);
        PlayerPrefs.SetInt(playerKey + activeSetNum, activePlayerModelId);
        PlayerPrefs.SetInt(matSetKey + activeSetNum, activePlayerMaterial);
        PlayerPrefs.SetInt(perkKey + activeSetNum, activePlayerPerk);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Armory has no prefix and returns null; the three weapon types fall through to wpUnl.
    /// </summary>
    private string GetPlayerPrefsPrefics(ItemType it)
    {
        switch (it)
        {
            case ItemType.Armory:
                return null;
            case ItemType.SuppotDrone:
                return drUnl;
            case ItemType.PlayerModel:
                return plUnl;
            case ItemType.Material:
                return mtUnl;
            case ItemType.Perk:
                return peUnl;
            case ItemType.Melee:
                return mwUnl;
        }

        return wpUnl;
    }

    public void SetActiveSlot(int _slotId)
    {

    }

    /// <summary>
    /// Runs on every value change of any set toggle. activeSetNum takes the argument first, and
    /// only a toggle that is on loads its set: per-set keys are read with defaults 0, 20 and 30 for
    /// primary, explosive and energy (0 for the rest), then copied into the plain keys and saved.
    /// </summary>
    public void SetEquipment(int _setNum)
    {
        activeSetNum = _setNum;
        if (activeSetNum == 0 && !toggleSet0.isOn)
            return;
        if (activeSetNum == 1 && !toggleSet1.isOn)
            return;
        if (activeSetNum == 2 && !toggleSet2.isOn)
            return;
        activePrimaryWeaponId = PlayerPrefs.GetInt(primaryWeaponKey + _setNum, 0);
        activeExplosiveWeaponId = PlayerPrefs.GetInt(explosiveWeaponKey + _setNum, 20);
        activeEnergyWeaponId = PlayerPrefs.GetInt(energyWeaponKey + _setNum, 30);
        activeMeleeWeaponId = PlayerPrefs.GetInt(meleeWeaponKey + _setNum, 0);
        activeSupportDroneId = PlayerPrefs.GetInt(droneKey + _setNum, 0);
        activePlayerModelId = PlayerPrefs.GetInt(playerKey + _setNum, 0);
        activePlayerMaterial = PlayerPrefs.GetInt(matSetKey + _setNum, 0);
        activePlayerPerk = PlayerPrefs.GetInt(perkKey + _setNum, 0);
        PlayerPrefs.SetInt(actSetKey, activeSetNum);
        PlayerPrefs.SetInt(primaryWeaponKey, activePrimaryWeaponId);
        PlayerPrefs.SetInt(explosiveWeaponKey, activeExplosiveWeaponId);
        PlayerPrefs.SetInt(energyWeaponKey, activeEnergyWeaponId);
        PlayerPrefs.SetInt(meleeWeaponKey, activeMeleeWeaponId);
        PlayerPrefs.SetInt(droneKey, activeSupportDroneId);
        PlayerPrefs.SetInt(playerKey, activePlayerModelId);
        PlayerPrefs.SetInt(matSetKey, activePlayerMaterial);
        PlayerPrefs.SetInt(perkKey, activePlayerPerk);

        PlayerPrefs.Save();

        // The loaded set is pushed to the visualisers and the overview is shown; the player
        // respawns only once setSelectedOnStart is true, so loading during FindComponents does not
        // respawn.
        ActivateItem(ItemType.SuppotDrone, activeSupportDroneId);
        ActivateItem(ItemType.PlayerModel, activePlayerModelId);
        ActivateItem(ItemType.Material, activePlayerMaterial);
        ActivateItem(ItemType.Primary, activePrimaryWeaponId);
		ChangeMode(ItemType.Armory);

        if (setSelectedOnStart == true)
        {
            if (ObjectFinder.GetPlayerSpawner() != null)
                ObjectFinder.GetPlayerSpawner().PlayerSpawn();
        }
    }

    /// <summary>
    /// Gathers child components including inactive ones, then wires the set toggles and restores
    /// the equipped set.
    /// </summary>
    protected void FindComponents(){
		armoryTypeButtons.Clear();
		ArmoryTypeButton[] typeButtons = GetComponentsInChildren<ArmoryTypeButton>(true);
		for (int i = 0; i < typeButtons.Length; i++){
			armoryTypeButtons.Add(typeButtons[i]);
		}

		ArmoryItemList[] itemLists = GetComponentsInChildren<ArmoryItemList>(true);
		for (int i = 0; i < itemLists.Length; i++){
			armoryItemLists.Add(itemLists[i]);
		}

		ArmoryItemButton[] itemButtons = GetComponentsInChildren<ArmoryItemButton>(true);
		for (int i = 0; i < itemButtons.Length; i++){
			armoryItemButtons.Add(itemButtons[i]);
		}

        if(demotransform != null)
    		{
            ArmoryItemVisualiser[] visualisers = demotransform.GetComponentsInChildren<ArmoryItemVisualiser>(true);
            for (int i = 0; i < visualisers.Length; i++){
    			    armoryItemVisualisers.Add(visualisers[i]);
    			} 
        }

        // Removing listeners first keeps repeated calls from stacking handlers; SetEquipment is
        // attached before isOn is set below, so switching the saved toggle on loads that set.
        toggleSet0.onValueChanged.RemoveAllListeners();
        toggleSet1.onValueChanged.RemoveAllListeners();
        toggleSet2.onValueChanged.RemoveAllListeners();
        toggleSet0.onValueChanged.AddListener(delegate (bool ON)
        {
            SetEquipment(0);
        });
        toggleSet1.onValueChanged.AddListener(delegate (bool ON)
        {
            SetEquipment(1);
        });
        toggleSet2.onValueChanged.AddListener(delegate (bool ON)
        {
            SetEquipment(2);
        });

        // First run of the set system: the plain keys (defaults 0, 20, 30) become set 0, ActiveSet
        // is stored as 0, and toggle 0 is switched on.
        if (!PlayerPrefs.HasKey(actSetKey))
        {
            activeSetNum = 0;
            activePrimaryWeaponId = PlayerPrefs.GetInt(primaryWeaponKey, 0);
            activeExplosiveWeaponId = PlayerPrefs.GetInt(explosiveWeaponKey, 20);
            activeEnergyWeaponId = PlayerPrefs.GetInt(energyWeaponKey, 30);
            activeMeleeWeaponId = PlayerPrefs.GetInt(meleeWeaponKey, 0);
            activeSupportDroneId = PlayerPrefs.GetInt(droneKey, 0);
            activePlayerModelId = PlayerPrefs.GetInt(playerKey, 0);
            activePlayerMaterial = PlayerPrefs.GetInt(matSetKey, 0);
            activePlayerPerk = PlayerPrefs.GetInt(perkKey, 0);

            PlayerPrefs.SetInt(actSetKey, activeSetNum);

            PlayerPrefs.SetInt(primaryWeaponKey + 0, activePrimaryWeaponId);
            PlayerPrefs.SetInt(explosiveWeaponKey + 0, activeExplosiveWeaponId);
            PlayerPrefs.SetInt(energyWeaponKey + 0, activeEnergyWeaponId);
            PlayerPrefs.SetInt(meleeWeaponKey + 0, activeMeleeWeaponId);
            PlayerPrefs.SetInt(droneKey + 0, activeSupportDroneId);
            PlayerPrefs.SetInt(playerKey + 0, activePlayerModelId);
            PlayerPrefs.SetInt(matSetKey + 0, activePlayerMaterial);
            PlayerPrefs.SetInt(perkKey + 0, activePlayerPerk);
            PlayerPrefs.Save();
            toggleSet0.isOn = true;
        }
        else
        {
            // Any stored set other than 0 or 1 turns on toggle 2.
            activeSetNum = PlayerPrefs.GetInt(actSetKey, 0);
            if (activeSetNum == 0)
                toggleSet0.isOn = true;
            else if (activeSetNum == 1)
                toggleSet1.isOn = true;
            else toggleSet2.isOn = true;
        }

        // These clickPlay handlers are added after the initial isOn assignments, so restoring the
        // set does not call them.
        toggleSet0.onValueChanged.AddListener(delegate (bool ON)
        {
            ObjectFinder.GetMenuManager().clickPlay();
        });
        toggleSet1.onValueChanged.AddListener(delegate (bool ON)
        {
            ObjectFinder.GetMenuManager().clickPlay();
        });
        toggleSet2.onValueChanged.AddListener(delegate (bool ON)
        {
            ObjectFinder.GetMenuManager().clickPlay();
        });

        // Labels are numbered 1 to 3, while sets are indexed 0 to 2.
        string setText = LocalisationManager.Translate("SetText");

        toggleSet0.GetComponentInChildren<Text>().text = setText + " 1";

        toggleSet1.GetComponentInChildren<Text>().text = setText + " 2";

        toggleSet2.GetComponentInChildren<Text>().text = setText + " 3";

        for (int i = 0; i < armoryItemLists.Count; i++)
        {
            armoryItemLists[i].SetButtonsPrices();
        }

        // initialized lets OnEnable run, and setSelectedOnStart lets later set changes respawn the
        // player.
        setSelectedOnStart = true;
        LocalisationManager.Initialise(gameObject);
        initialized = true;
    }

    /// <summary>
    /// Remembers the previewed id for OnEnable and deactivates the visualisers; null entries are
    /// skipped, for example a visualiser destroyed before this object.
    /// </summary>
    private void OnDisable()
    {
        lastActivatedItemId = activeItemId;

        for (int i = 0; i < armoryItemVisualisers.Count; i++)
        {
            if(armoryItemVisualisers[i] != null)
                armoryItemVisualisers[i].gameObject.SetActive(false);
        }
    }
}
