/*
 * Tests for the armoury screens: the type buttons and item lists, the Activate, Buy and level
 * requirement panels, buying with crystals, the three equipment sets, and the unlock and equip
 * checks. Each test seeds PlayerPrefs with pref commands, boots the game and clicks through Run,
 * then reads prefs with Pref and checks what is shown. A panel's visibility is judged by its
 * anchoredPosition, hidden or active, rather than by its active flag.
 */
using System.Text;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ItemType = ArmoryManager.ItemType;

public class ArmouryTests : GameTest
{
	static ArmoryManager Armory { get { return ObjectFinder.GetArmorymanager(); } }

	static Vector2 At(string button) { return Get<RectTransform>(button).anchoredPosition; }

	/// <summary>
	/// These are the expected places of the Activate, Buy and LevelReq panels: moved down by 500
	/// when hidden, and at the origin when shown.
	/// </summary>
	static readonly Vector2 hidden = new Vector2(0, -500), active = new Vector2(0, 0);

	[Fact]
	public void TypeButton_OpensItsListAtTheEquippedItem_AndTheHubShowsEquippedSprites()
	{
		Game.Boot();
		// With no prefs set, Explosive20 is expected as the equipped explosive, so its Selected
		// marker opens shown.
		Run("click ExplosiveButton");

		Assert.True(Shown("ExplosiveList"));
		Assert.False(Shown("PrimaryList"));
		Assert.True(Shown("Explosive20Selected"));
		Assert.False(Shown("Explosive21Selected"));
		Assert.Equal(1, Get<AudioSource>("ClickSound").timesPlayed);

		// Unlocking 21 and activating it is expected to close the list and the panels and put 21's
		// icon on the hub button, while the primary button keeps Primary0's icon.
		Run("pref WeapUnl_21 1", "click Explosive21", "click Activate", "click ExplosiveButton", "click Close");
		Assert.False(Shown("ExplosiveList"));
		Assert.Equal(new[] { hidden, hidden, hidden }, new[] { At("Activate"), At("Buy"), At("LevelReq") });
		Assert.Equal("Explosive21Icon", Get<Image>("ExplosiveButton").sprite.name);
		Assert.Equal("Primary0Icon", Get<Image>("PrimaryButton").sprite.name);
	}

	[Fact]
	public void SelectingAnItem_ShowsActivateBuyOrTheLevelRequirement()
	{
		// Primary1, unlocked, shows Activate; Primary0, not unlocked, shows Buy at price 0;
		// Primary2 shows a level requirement of 5 with badge 4.
		Run("pref WeapUnl_1 1");
		Game.Boot();
		Run("click PrimaryButton", "click Primary1");
		Assert.Equal(active, At("Activate"));
		Assert.Equal("Assault rifle", Get<Text>("InfoText").text);

		Run("click Primary0");
		Assert.Equal((active, hidden), (At("Buy"), At("Activate")));
		Assert.Equal("0", Get<Text>("Price").text);

		Run("click Primary2");
		Assert.Equal((active, hidden), (At("LevelReq"), At("Buy")));
		Assert.Equal("5", Get<Text>("RequiredLevel").text);
		Assert.Equal("LevelBadge4", Get<Image>("RequiredLevelBadge").sprite.name);
		Assert.Contains("showInteractionAD(10, 军械库各类选项_插屏)", Host);
	}

	[Fact]
	public void EquippingOwnedItems_SavesThemAndAppliesEachType()
	{
		int selectedWeapon = -1;
		ArmoryManager.SelectWeaponEvent onSelect = id => selectedWeapon = id;
		ArmoryManager.OnSelectWeaponEvent += onSelect;
		Run("pref WeapUnl_2 1", "pref PlayerModelUnlocked_1 1", "pref MatUnl_2 1");
		Game.Boot();
		// tick 0 runs the Start messages before the clicks. The choice is expected to be saved
		// both as the active id and under set 0's key, and the event listener is expected to hear
		// 2.
		Run("tick 0", "click PrimaryButton", "click Primary2", "click Activate");
		ArmoryManager.OnSelectWeaponEvent -= onSelect;

		Assert.Equal((2, 2, 2), (Pref("ActivePrimaryWeaponId"), Pref("ActivePrimaryWeaponId0"), selectedWeapon));
		Assert.False(Shown("PrimaryList"));

		Run("click PlayerModelButton", "click PlayerModel1", "click Activate");
		Assert.True(Shown("Player1"));
		Assert.False(Shown("Player0"));
		Assert.Same(Get<OwnerPlayerController>("Player1"), ObjectFinder.GetPlayerSpawner().OwnerPlayerController);

		Run("click MaterialButton", "click Material2", "click Activate");
		Assert.Equal("Material2", Get<Renderer>("Player1").material.name);
	}

	[Fact]
	public void Buying_ChargesUnlocksAndSavesToTheCloud_OnlyWithEnoughCrystals()
	{
		Run("pref Crystals 100", "pref PlayerLevel 1");
		Game.Boot();
		// With 100 crystals the buy is refused and the crystals screen opens. With 500 it costs
		// 150, leaving 350, and one cloud save under "progress" holds both values.
		Run("click PrimaryButton", "click Primary1", "click Buy");
		Assert.Equal((100, -1, 0), (Pref("Crystals"), Pref("WeapUnl_1"), Pref("ActivePrimaryWeaponId")));
		Assert.Empty(PlayGamesSavedGames.saves);
		Assert.True(Shown("GetCrystalsScreen"));

		Run("pref Crystals 500", "click Buy");
		Assert.Equal((350, 1, 1), (Pref("Crystals"), Pref("WeapUnl_1"), Pref("ActivePrimaryWeaponId")));
		Assert.Equal("Crystals=350\nPrimary1=1", Encoding.UTF8.GetString(PlayGamesSavedGames.saves["progress"]));
	}

	[Fact]
	public void Buying_WhileDamageShownIsSet_ChargesAndEquipsWithoutRecordingTheUnlock()
	{
		Run("pref Crystals 500", "pref PlayerLevel 1", "pref DamageShown 1");
		Game.Boot();
		Run("click PrimaryButton", "click Primary1", "click Buy");
		Assert.Equal((350, -1, 1), (Pref("Crystals"), Pref("WeapUnl_1"), Pref("ActivePrimaryWeaponId")));
	}

	[Fact]
	public void FirstRun_TurnsTheOldChoicesIntoSet1_WithLocalisedSetLabels()
	{
		// The old single ids are copied into set 0's keys; the explosive, which has no stored id,
		// is expected as 20.
		Run("pref ActivePrimaryWeaponId 2", "pref ActiveEnergyWeaponId 31");
		Game.Boot();
		Assert.Equal((0, 2, 31, 20), (Pref("ActiveSet"), Pref("ActivePrimaryWeaponId0"), Pref("ActiveEnergyWeaponId0"), Pref("ActiveExplosiveWeaponId0")));
		Assert.True(Get<Toggle>("Set1").isOn);
		Assert.Equal(new[] { "Set 1", "Set 2", "Set 3" }, new[] { Get<Text>("Set1Label").text, Get<Text>("Set2Label").text, Get<Text>("Set3Label").text });
	}

	[Fact]
	public void SwitchingSets_LoadsTheSetTurnedOn_AndRespawnsThePlayer()
	{
		Game.Boot();
		// Set3 is index 2 and loads its stored primary 1 and model 2, with 20 and 30 where nothing
		// was stored. Set2, with nothing stored, gives 0 for both.
		Run("tick 0", "pref ActivePrimaryWeaponId2 1", "pref ActivePlayerModel2 2", "click Set3");
		Assert.Equal((2, 1, 20, 30, 2), (Pref("ActiveSet"), Pref("ActivePrimaryWeaponId"), Pref("ActiveExplosiveWeaponId"), Pref("ActiveEnergyWeaponId"), Pref("ActivePlayerModel")));
		Assert.True(Shown("Player2"));
		Assert.False(Get<Toggle>("Set1").isOn);

		Run("click Set2");
		Assert.Equal((1, 0, 0), (Pref("ActiveSet"), Pref("ActivePrimaryWeaponId"), Pref("ActivePlayerModel")));
		Assert.True(Shown("Player0"));

		// Set2's own key (index 1) is changed to 2, and then Set2 is turned off directly. The
		// active primary is expected to stay 0, so turning a set off loads nothing.
		Run("pref ActivePrimaryWeaponId1 2");
		Get<Toggle>("Set2").isOn = false;
		Assert.Equal(0, Pref("ActivePrimaryWeaponId"));
	}

	[Fact]
	public void ReopeningTheArmoury_RestoresTheListTheSelectionAndThePreviews()
	{
		Game.Boot();
		// Hiding the armoury hides its previews. Showing it again is expected to bring back the
		// energy list, 31's marker and only 31's preview.
		Run("click EnergyButton", "click Energy31", "hide Armory");
		Assert.False(Shown("EnergyPreviews"));

		Run("show Armory");
		Assert.True(Shown("EnergyList"));
		Assert.True(Shown("Energy31Selected"));
		Assert.True(Shown("Energy31Preview"));
		Assert.False(Shown("Energy30Preview"));
	}

	[Fact]
	public void UnlockAndEquipChecks_ReadThePrefixAndTheEquippedId()
	{
		Game.Boot();
		// Primary and Energy both read WeapUnl_, so one key unlocks id 1 for both; perks read
		// PerkUnl_, and melee 0 has no key set.
		Assert.False(Armory.CheckIsUnlocked(ItemType.Primary, 1));
		Run("pref WeapUnl_1 1", "pref PerkUnl_0 1");
		Assert.True(Armory.CheckIsUnlocked(ItemType.Energy, 1));
		Assert.True(Armory.CheckIsUnlocked(ItemType.Perk, 0));
		Assert.False(Armory.CheckIsUnlocked(ItemType.Melee, 0));
		Assert.True(Armory.CheckIsEquiped(ItemType.Explosive, 20));
		Assert.False(Armory.CheckIsEquiped(ItemType.Explosive, 21));
	}
}
