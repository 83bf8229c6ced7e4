/*
 * On start, requests the menu scene and then initialises the Appodeal ads SDK with the stored GDPR
 * consent.
 */
using UnityEngine;
using AppodealAds.Unity.Common;
using AppodealAds.Unity.Api;
/// <summary>
/// This script loads the starting screen
/// </summary>
public class AutoSceneLoader : MonoBehaviour
{
    void Start()
    {
        SceneLoader.LoadLevel("menu");
        InitializeAds();
    }

    public void InitializeAds()
    {
        // A missing consent key reads as 0 cast to ConsentStatus; hasConsent is true only for
        // accepted.
        GDPRmanager.ConsentStatus consentStatus = (GDPRmanager.ConsentStatus)PlayerPrefs.GetInt(GDPRmanager.GDPRConsentKey, 0);
        bool hasConsent = consentStatus == GDPRmanager.ConsentStatus.accepted;

        // These settings, including the three disabled networks, are applied before initialize is
        // called.
        Appodeal.disableLocationPermissionCheck();
        Appodeal.disableWriteExternalStoragePermissionCheck();
        Appodeal.setAutoCache(128, true);
        Appodeal.disableNetwork("ogury");
        Appodeal.disableNetwork("inmobi");
        Appodeal.disableNetwork("vungle");
        Debug.Log("Inintialize Appodeal on first start of StartScene with consent status " + consentStatus + ", hasConsent value is: " + hasConsent);
        Appodeal.initialize(AdManager.appKey, 128, hasConsent);
    }
}
