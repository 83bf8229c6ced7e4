/*
 * Scenes builds the start and menu scenes in code. Each builder creates top-level objects through
 * Root, which collects them in the shared roots list, and hangs the rest under them with Child.
 * The items table drives the armoury: each entry gives a type button, an item list, a preview set
 * and one item button per id. References between components are assigned before Build activates
 * the roots, so they are already set when Awake and OnEnable run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using ItemType = ArmoryManager.ItemType;

/// <summary>
/// Builds the game's scenes as their scene files would: each root is made inactive, its objects and
/// fields are set, then the roots are activated together, which runs Awake and OnEnable.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The items of each list; each has its line in ItemStats.txt and Localisation.txt.
	/// </summary>
	static readonly Dictionary<ItemType, int[]> items = new Dictionary<ItemType, int[]>
	{
		{ ItemType.Primary, new[] { 0, 1, 2 } }, { ItemType.Explosive, new[] { 20, 21 } },
		{ ItemType.Energy, new[] { 30, 31 } }, { ItemType.PlayerModel, new[] { 0, 1, 2 } },
		{ ItemType.SuppotDrone, new[] { 0, 1 } }, { ItemType.Material, new[] { 0, 1, 2 } },
		{ ItemType.Perk, new[] { 0, 1 } }, { ItemType.Melee, new[] { 0, 1 } },
	};

	/// <summary>
	/// Root fills this while a builder runs, and Build empties it after activation, so each scene
	/// activates only its own roots.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();

	public static void Build(string scene)
	{
		// An unknown scene name is logged, and an empty set of roots is then activated.
		if (scene == "start")
			BuildStart();
		else if (scene == "menu")
			BuildMenu();
		else
			Debug.LogError("No scene " + scene);
		// ToArray takes a copy first, so the Clear below does not empty what was handed over.
		Engine.ActivateScene(roots.ToArray());
		roots.Clear();
	}

	static void BuildStart()
	{
		Root("AutoSceneLoader").AddComponent<AutoSceneLoader>();
		Root("AndroidCallUnity").AddComponent<YAdsController>();
	}

	static void BuildMenu()
	{
		Root("Main Camera").AddComponent<Camera>();
		// GetMaterial indexes this array by material id, which matches only because the Material
		// ids here are 0, 1, 2 in order.
		Root("MaterialCollection").AddComponent<MaterialCollectionManager>().materials =
			items[ItemType.Material].Select(id => new Material { name = "Material" + id }).ToArray();
		// Ten badges cover stored levels 0 to 9.
		Root("Experience").AddComponent<ExperienceVisualizer>().levelSprites =
			Enumerable.Range(0, 10).Select(level => new Sprite { name = "LevelBadge" + level }).ToArray();

		PlayerSpawner spawner = Root("Player").AddComponent<PlayerSpawner>();
		// PlayerSpawn indexes this array by the stored player model id, so entry i must be model
		// i.
		spawner.playerModels = items[ItemType.PlayerModel].Select(id =>
		{
			GameObject model = Child(spawner.gameObject, "Player" + id);
			// Each model stays hidden itself when the root activates, until PlayerSpawn shows the
			// equipped one; the MaterialManager then tints the Renderer in its OnEnable.
			model.SetActive(false);
			model.AddComponent<Renderer>();
			model.AddComponent<MaterialManager>();
			return model.AddComponent<OwnerPlayerController>();
		}).ToArray();

		GameObject canvas = Root("Canvas");
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<CanvasCameraFinder>();

		MenuManager menu = Root("MenuManager").AddComponent<MenuManager>();
		menu.clickSound = Child(menu.gameObject, "ClickSound").AddComponent<AudioSource>();
		menu.getCrystalsScreen = Child(canvas, "GetCrystalsScreen");
		// The screen stays hidden until ShowGetCrystalsScreen.
		menu.getCrystalsScreen.SetActive(false);

		BuildArmory(canvas, Root("Demo"));

		GameModePanelHelper modePanel = Child(canvas, "ModePanel").AddComponent<GameModePanelHelper>();
		modePanel.pvpText = ModeText(modePanel, "PVPText");
		modePanel.pveText = ModeText(modePanel, "PVEText");
		modePanel.assaultText = ModeText(modePanel, "AssaultText");

		Child(canvas, "PlayerLabel").AddComponent<FollowUI>().target = spawner.transform;

		VRCursor cursor = Root("Cursor").AddComponent<VRCursor>();
		// The cursor carries a Collider.
		cursor.gameObject.AddComponent<Collider>();
		cursor.xSens = 0.01f;
		cursor.ySens = 0.01f;
		cursor.transform.position = new Vector3(0, 0, 2);
		GameObject playButton = Child(canvas, "PlayButton");
		// This Collider gives "enter PlayButton" something to pass to the cursor.
		playButton.AddComponent<Collider>();
		// A click on the play button plays the menu's click sound.
		playButton.AddComponent<Button>().onClick.AddListener(menu.clickPlay);
	}

	static void BuildArmory(GameObject canvas, GameObject demo)
	{
		GameObject armory = Child(canvas, "Armory");
		ArmoryManager manager = armory.AddComponent<ArmoryManager>();
		manager.demotransform = demo;
		GameObject infoPanel = Child(armory, "InfoPanel");
		Image infoImage = Child(infoPanel, "InfoImage").AddComponent<Image>();
		Text infoText = Child(infoPanel, "InfoText").AddComponent<Text>();

		// Each type creates children named after it, such as "PrimaryButton", "PrimaryList" and
		// "PrimaryPreviews".
		foreach (KeyValuePair<ItemType, int[]> type in items)
		{
			GameObject typeButton = Child(armory, type.Key + "Button");
			ArmoryTypeButton armoryTypeButton = typeButton.AddComponent<ArmoryTypeButton>();
			armoryTypeButton.itemType = type.Key;
			armoryTypeButton.bgImage = typeButton.AddComponent<Image>();
			typeButton.AddComponent<Button>().onClick.AddListener(armoryTypeButton.ChangeMode);

			ArmoryItemList list = Child(armory, type.Key + "List").AddComponent<ArmoryItemList>();
			list.itemType = type.Key;
			// Every list writes to the same single info panel.
			list.infoImage = infoImage;
			list.infoText = infoText;
			ArmoryItemVisualiser visualiser = Child(demo, type.Key + "Previews").AddComponent<ArmoryItemVisualiser>();
			visualiser.itemType = type.Key;
			visualiser.itemIds = type.Value;
			// The previews are built in the same order as the ids, so previews[i] shows
			// itemIds[i], as ActivateItem requires. For example, Explosive gets
			// "Explosive20Preview" and "Explosive21Preview".
			visualiser.previews = type.Value.Select(id => Child(visualiser.gameObject, type.Key.ToString() + id + "Preview")).ToArray();

			foreach (int id in type.Value)
			{
				// The item's name, such as "Primary1", is also the key UpdateInfoPanel translates.
				// The "Selected" frame must exist, because VisualiseButtonSelection toggles it.
				GameObject item = Child(list.gameObject, type.Key.ToString() + id);
				ArmoryItemButton button = item.AddComponent<ArmoryItemButton>();
				button.itemType = type.Key;
				button.itemId = id;
				button.icon = item.AddComponent<Image>();
				// UpdateInfoPanel copies this sprite into the info image.
				button.icon.sprite = new Sprite { name = item.name + "Icon" };
				button.priceText = Child(item, item.name + "Price").AddComponent<Text>();
				button.selectionFrame = Child(item, item.name + "Selected");
				item.AddComponent<Button>().onClick.AddListener(button.Click);
			}
		}

		manager.btnActivate = ActionButton(armory, "Activate", manager.EquipItem);
		manager.btnBuy = ActionButton(armory, "Buy", manager.EquipItem);
		manager.btnLevelReq = ActionButton(armory, "LevelReq", manager.EquipItem);
		// The Close button is not kept in a field; its listener is CloseShop.
		ActionButton(armory, "Close", manager.CloseShop);
		// These Texts start empty, unlike the button labels.
		manager.itemPriceText = Child(manager.btnBuy.gameObject, "Price").AddComponent<Text>();
		manager.itemLevelReqText = Child(manager.btnLevelReq.gameObject, "RequiredLevel").AddComponent<Text>();
		manager.itemLevelReqImage = Child(manager.btnLevelReq.gameObject, "RequiredLevelBadge").AddComponent<Image>();

		// Three toggles share one group; they are named Set1 to Set3 but stored as toggleSet0 to
		// toggleSet2.
		ToggleGroup sets = Child(armory, "Sets").AddComponent<ToggleGroup>();
		manager.toggleSet0 = SetToggle(sets, "Set1");
		manager.toggleSet1 = SetToggle(sets, "Set2");
		manager.toggleSet2 = SetToggle(sets, "Set3");
	}

	static GameObject Root(string name)
	{
		GameObject root = new GameObject(name);
		// The root is deactivated before any component is added, so Awake and OnEnable wait for
		// ActivateScene.
		root.SetActive(false);
		roots.Add(root);
		return root;
	}

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		// The components parameter lets ActionButton create a RectTransform, which Look then
		// reports as an anchored position.
		GameObject child = new GameObject(name, components);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// A button whose label holds its localisation key, e.g. "BuyText".
	/// </summary>
	static RectTransform ActionButton(GameObject parent, string name, UnityAction onClick)
	{
		GameObject button = Child(parent, name, typeof(RectTransform));
		button.AddComponent<Button>().onClick.AddListener(onClick);
		Child(button, name + "Label").AddComponent<Text>().text = name + "Text";
		// The cast holds because the object was created with a RectTransform.
		return (RectTransform)button.transform;
	}

	static Toggle SetToggle(ToggleGroup group, string name)
	{
		Toggle toggle = Child(group.gameObject, name).AddComponent<Toggle>();
		toggle.group = group;
		Child(toggle.gameObject, name + "Label").AddComponent<Text>();
		return toggle;
	}

	static Text ModeText(GameModePanelHelper panel, string name)
	{
		Text text = Child(panel.gameObject, name).AddComponent<Text>();
		// The text starts disabled, and Look shows it as "(off)".
		text.enabled = false;
		return text;
	}
}
