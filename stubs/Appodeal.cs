// Stand-in for the Appodeal ad SDK's Unity API (a plain stand-in: it shows no ads): the calls the game
// makes at start-up, each recorded and logged.
using System.Collections.Generic;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public static readonly List<string> disabledNetworks = new List<string>();
		public static bool locationPermissionCheck = true;
		public static bool writeExternalStoragePermissionCheck = true;
		public static int autoCacheAdTypes;
		public static bool autoCache;
		public static string appKey;
		public static int adTypes;
		public static bool hasConsent;

		public static void disableLocationPermissionCheck()
		{
			locationPermissionCheck = false;
			Debug.Log("[Appodeal] location permission check off");
		}

		public static void disableWriteExternalStoragePermissionCheck()
		{
			writeExternalStoragePermissionCheck = false;
			Debug.Log("[Appodeal] storage permission check off");
		}

		public static void setAutoCache(int adTypes, bool autoCache)
		{
			autoCacheAdTypes = adTypes;
			Appodeal.autoCache = autoCache;
			Debug.Log("[Appodeal] auto-cache " + autoCache + " for ad types " + adTypes);
		}

		public static void disableNetwork(string network)
		{
			disabledNetworks.Add(network);
			Debug.Log("[Appodeal] network " + network + " disabled");
		}

		/// <summary>
		/// Only stores its arguments and logs them; the Appodeal SDK's initialize starts the SDK
		/// and begins loading ads of the given types.
		/// </summary>
		public static void initialize(string appKey, int adTypes, bool hasConsent)
		{
			Appodeal.appKey = appKey;
			Appodeal.adTypes = adTypes;
			Appodeal.hasConsent = hasConsent;
			Debug.Log("[Appodeal] initialised with key " + appKey + ", ad types " + adTypes + ", consent " + hasConsent);
		}
	}
}
