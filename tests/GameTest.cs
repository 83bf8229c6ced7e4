/*
 * Shared base for the game's xUnit tests, which run one at a time because the engine and ad
 * settings live in static state. The constructor resets that state before each test. The helpers
 * run command lines, find objects by name, read prefs and expose the recorded host calls.
 * StartTests checks start-up in this process and again through a separate run of the program.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, the ad bridge's settings as shipped but with every chance
/// passing, and drives the game through the start's commands.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		// All 18 entries are set to 100 so every chance roll passes; tests lower single entries to
		// -1 to block a call.
		YAdsController.customizeTexts = Enumerable.Repeat(100, 18).ToArray();
		YAdsController.OpenAd = true;
		YAdsController.OnRewardAction = null;
		YAdsController.RewardVideoTime = 300;
		YAdsController.AutoRewardTime = 180;
		YAdsController.rewardDiamond = 20;
		YAdsController.rewardgoldcount = 2;
		// Both timers start from the current Time.time, because Engine.Reset keeps the clock
		// running across tests.
		YAdsController.current_RewardTime = YAdsController.current_FreeRewardTime = Time.time;
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Game.Run(line);
	}

	protected static T Get<T>(string name)
	{
		// Inactive objects count too. The first Transform with that name wins, and a name that is
		// not found throws from First.
		return Object.FindObjectsOfType<Transform>(true).First(t => t.name == name).GetComponent<T>();
	}

	protected static bool Shown(string name)
	{
		return Get<Transform>(name).gameObject.activeInHierarchy;
	}

	protected static List<string> Host { get { return UnityPlayerActivity.current.calls; } }

	/// <summary>
	/// Pref returns -1 for a key that was never set.
	/// </summary>
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }
}

public class StartTests : GameTest
{
	[Theory]
	[InlineData(null, false)]
	[InlineData(1, true)]
	public void Starting_LoadsTheMenuAndInitialisesTheAdSdk(int? storedConsent, bool consent)
	{
		// Consent is read from the stored GDPRConsentStatus; with none stored, it is expected to
		// be false.
		if (storedConsent.HasValue)
			Run("pref GDPRConsentStatus " + storedConsent);
		Game.Boot();

		Assert.True(Shown("Armory"));
		Assert.Null(GameObject.Find("AutoSceneLoader"));
		Assert.Equal(AdManager.appKey, Appodeal.appKey);
		Assert.Equal(128, Appodeal.adTypes);
		Assert.Equal((128, true), (Appodeal.autoCacheAdTypes, Appodeal.autoCache));
		Assert.False(Appodeal.locationPermissionCheck || Appodeal.writeExternalStoragePermissionCheck);
		Assert.Equal(new[] { "ogury", "inmobi", "vungle" }, Appodeal.disabledNetworks);
		Assert.Equal(consent, Appodeal.hasConsent);
	}

	/// <summary>
	/// In its own process the ad bridge's type is first touched while the start scene is built.
	/// </summary>
	[Fact]
	public void Starting_TheProgram_LoadsTheAdBridgeAndRunsTheInput()
	{
		// Closing standard input is expected to end the program with exit code 0. The output must
		// show the banner call and the pref set by the piped command.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "Example.dll")
		{
			WorkingDirectory = System.AppContext.BaseDirectory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true
		};
		using (Process example = Process.Start(start))
		{
			example.StandardInput.WriteLine("pref Crystals 5");
			example.StandardInput.Close();
			string output = example.StandardOutput.ReadToEnd();
			example.WaitForExit();

			Assert.Equal(0, example.ExitCode);
			Assert.Contains("[host] showBannerAD(TOP)", output);
			Assert.Contains("Crystals = 5", output);
		}
	}
}
