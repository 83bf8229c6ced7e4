/*
 * Tests for the ad bridge and the UI scripts. Each test boots the game, drives it through command
 * lines that Run hands to Game.Run, and then checks the calls recorded in Host, the YAdsController
 * settings, crystal counts and object state. Host keeps the calls in the order they were made, so
 * some tests clear it after Boot to see only the calls their own steps cause. The ad tests set a
 * YAdsController chance to -1 or turn OpenAd off to check that a call is held back, and the UI
 * tests find scene objects by name through Get.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class AdsTests : GameTest
{
	/// <summary>
	/// With empty host text, the values set by GameTest stay. The 18-entry row sets index 10 to 7
	/// and expects its last four entries, 1, 15, 2 and 3, back as 60, 15, 120 and 3. The 11-entry
	/// row changes index 10 but leaves the four reward values at their defaults.
	/// </summary>
	[Theory]
	[InlineData("", 100, 300, 20, 180, 2)]
	[InlineData("7,7,7,7,7,7,7,7,7,7,7,7,7,7,1,15,2,3", 7, 60, 15, 120, 3)]
	[InlineData("7,7,7,7,7,7,7,7,7,7,7", 7, 300, 20, 180, 2)]
	public void Startup_PullsTheHostSettings_AndShowsTheTopBanner(string hostText, int chance, float rewardTime, int diamonds, float autoTime, int gold)
	{
		if (hostText != "")
			Run("host " + hostText);
		Game.Boot();

		Assert.Equal(new[] { "GetCustomText()", "showBannerAD(TOP)" }, Host.GetRange(0, 2));
		Assert.Equal(chance, YAdsController.customizeTexts[10]);
		Assert.Equal((rewardTime, diamonds, autoTime, gold), (YAdsController.RewardVideoTime, YAdsController.rewardDiamond, YAdsController.AutoRewardTime, YAdsController.rewardgoldcount));
	}

	[Fact]
	public void RewardedVideo_AsksTheHostWhenAllowed_AndRunsTheRewardOnSuccess()
	{
		int rewards = 0;
		Game.Boot();
		// Chance -1 at index 1 keeps the first call from the host. Index 30 lies past the 18
		// entries, yet that call is still expected to reach the host. With OpenAd false, the last
		// recorded call stays the one for 30.
		YAdsController.customizeTexts[1] = -1;
		YAdsController.ShowVideo(1, "never", () => rewards++);
		YAdsController.ShowVideo(30, "skips the roll", () => rewards++);
		YAdsController.OpenAd = false;
		YAdsController.ShowVideo(2, "ads off", () => rewards += 10);
		Assert.Equal("showRewardVideo(30, skips the roll)", Host[Host.Count - 1]);

		Run("send AndroidCallUnity AndroidSdkResult closed");
		Assert.Equal(0, rewards);
		// A closed result runs no reward, and two successes run it only once.
		Run("send AndroidCallUnity AndroidSdkResult success", "send AndroidCallUnity AndroidSdkResult success");
		Assert.Equal(1, rewards);

		YAdsController.OpenAd = true;
		YAdsController.ShowVideo(30, "again", () => rewards++);
		// A success20 result runs the reward and is expected to leave 20 crystals.
		Run("send AndroidCallUnity AndroidSdkResult success20");
		Assert.Equal((2, 20), (rewards, CrystalsManager.GetCrystalsCount()));
	}

	[Fact]
	public void InterstitialAndFullScreenVideo_AreAskedForWhenTheirChancePasses()
	{
		Game.Boot();
		Host.Clear();
		// Of these five calls, only two are expected to reach the host.
		Run("call MyAdvertisementManager OnShowNativeAds 5", "call MyAdvertisementManager OnShowNativeAds 4",
			"call MyAdvertisementManager OnShowInnerAds 5", "call MyAdvertisementManager OnShowBannerAds true",
			"call MyAdvertisementManager OnShowVideoAds");
		Assert.Equal(new[] { "showInteractionAD(5, 胜利失败界面_插屏)", "showFullRewardVideo()" }, Host);
		Assert.Equal(-1, MyAdvertisementManager.OnGetMediaFlag());

		// After Host.Clear there are two calls; the chances of -1, and then OpenAd false, are each
		// expected to add none.
		YAdsController.customizeTexts[5] = YAdsController.customizeTexts[3] = -1;
		Run("call YAdsController ShowInsert 5 x", "call YAdsController ShowFullVideo 3 x");
		YAdsController.OpenAd = false;
		Run("call YAdsController ShowInsert 30 x", "call YAdsController ShowFullVideo 30 x");
		Assert.Equal(2, Host.Count);
	}

	[Fact]
	public void TimedDialogs_AskForTheRewardAndFreeRewardDialogs_AndGrantTheFreeCrystals()
	{
		Game.Boot();
		Host.Clear();
		// 200 passes AutoRewardTime 180 but not RewardVideoTime 300. The further 150 makes 350,
		// past 300, which brings the confirm dialog for rewardDiamond 20.
		Run("tick 200");
		Assert.Equal(new[] { "ShowFreeRewardDialog(恭喜获得隐藏奖励钻石*2, 25, 恭喜获得隐藏奖励钻石*2)", "showInteractionAD(7, 自动激励弹窗插屏)" }, Host);

		Run("tick 150");
		Assert.Equal("ShowRewardConfirmDialog(是否观看视频免费获取钻石*20, 20, 是否观看视频免费获取钻石*20)", Host[2]);
		Assert.Equal("showInteractionAD(7, 自动激励弹窗插屏)", Host[3]);

		// Two crystals are expected after the success, matching the rewardgoldcount of 2 from
		// GameTest rather than the 20 the dialog offers.
		Run("send AndroidCallUnity AndroidSdkResult success");
		Assert.Equal(2, CrystalsManager.GetCrystalsCount());
	}

	[Fact]
	public void Escape_AsksTheHostToLogOut()
	{
		Game.Boot();
		// The key is set before the tick so that the frame's Update sees it, because Engine.Frame
		// clears input only after LateUpdate.
		Run("key Escape", "tick 0.1");
		Assert.Equal("logout()", Host[Host.Count - 1]);
	}

	[Fact]
	public void TheOtherHostCalls_ReachTheHostWithTheirArguments()
	{
		bool confirmed = false;
		Game.Boot();
		Host.Clear();
		YAdsController.ShowToast("hi");
		YAdsController.CloseBanner();
		// The confirm action is expected to run when the next success result arrives.
		YAdsController.RewardConfirm("watch?", 4, "desc", () => confirmed = true);
		YAdsController.ShowMoreGames(1, 2, 3, 4);
		YAdsController.HideMoreGame();
		YAdsController.ShowFeedback(5, 6, 7, 8);
		YAdsController.HideFeedback();
		Assert.Equal(new[] { "ShowToast(hi)", "closeBannerAD()", "rewardConfirmDialog(watch?, 4, desc)", "showMoreGameBtn(1, 2, 3, 4)",
			"hideMoreGameBtn()", "showFeedbackBtn(5, 6, 7, 8)", "hideFeedBackBtn()" }, Host);
		Run("send AndroidCallUnity AndroidSdkResult success");
		Assert.True(confirmed);
	}
}

public class UiTests : GameTest
{
	[Fact]
	public void TheCanvas_TakesTheSceneCamera_ThreeUnitsAway()
	{
		Game.Boot();
		Assert.Same(Get<Camera>("Main Camera"), Get<Canvas>("Canvas").worldCamera);
		Assert.Equal(3, Get<Canvas>("Canvas").planeDistance);
	}

	[Fact]
	public void FollowUI_MovesToItsTargetEachFrame()
	{
		Game.Boot();
		// One frame is expected to copy the target's position onto the label.
		Get<Transform>("Player").position = new Vector3(4, 5, 6);
		Run("tick 0.1");
		Assert.Equal(new Vector3(4, 5, 6), Get<Transform>("PlayerLabel").position);
	}

	[Fact]
	public void GameModePanel_TurnsOnTheModesText_AndKeepsEarlierOnes()
	{
		Game.Boot();
		// Each mode turns its own text on, and none turns an earlier one off.
		Run("send ModePanel ChangeMode singleAssault");
		Assert.Equal((true, false, false), (Get<Text>("AssaultText").enabled, Get<Text>("PVPText").enabled, Get<Text>("PVEText").enabled));
		Run("send ModePanel ChangeMode PVP", "send ModePanel ChangeMode Coop");
		Assert.Equal((true, true, true), (Get<Text>("AssaultText").enabled, Get<Text>("PVPText").enabled, Get<Text>("PVEText").enabled));
	}

	[Fact]
	public void VRCursor_FollowsTheMouse_AndClicksTheButtonItIsInside()
	{
		Game.Boot();
		Run("mouse 100 300", "tick 0.1");
		Assert.Equal(new Vector3(1, 2, 2), Get<Transform>("Cursor").position);
		Assert.Equal(new Vector3(1, 2, 2), VRInputModule.cursorPosition);

		// A press after entering PlayButton is expected to play ClickSound once; after exiting,
		// another press leaves the count at 1.
		Run("enter PlayButton", "mouse 100 300 down", "tick 0.1");
		Assert.True(Get<Button>("PlayButton").isPointerInside);
		Assert.Equal(1, Get<AudioSource>("ClickSound").timesPlayed);

		Run("exit PlayButton", "mouse 100 300 down", "tick 0.1");
		Assert.False(Get<Button>("PlayButton").isPointerInside);
		Assert.Equal(1, Get<AudioSource>("ClickSound").timesPlayed);
	}
}
