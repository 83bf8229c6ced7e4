/*
 * Static ad hooks that mostly only log. Only OnShowNativeAds does more: for index 5 it asks
 * YAdsController for an interstitial and a full-screen video.
 */
using UnityEngine;

public class MyAdvertisementManager {

    public static void OnShowInnerAds(int indexborder)
    {
        Debug.Log("nemo--弹出插屏广告：" + indexborder);

        UnityEngine.Random.Range(0,10);
    }

    public static void OnShowBannerAds(bool istop)
    {
        Debug.Log("nemo--弹出Banner误点广告：" + istop);
    }

    public static void OnShowNativeAds(int indexborder)
    {
        Debug.Log("nemo--弹出原生插屏广告：" + indexborder);
        // With the default rates, entry 5 (100) always passes and entry 3 (50) passes about half
        // the time, unless GetOpen has replaced the rates.
        if (indexborder ==5)
        {
            YAdsController.ShowInsert(5, "胜利失败界面_插屏");
            YAdsController.ShowFullVideo(3, "胜利失败界面_全屏视频");
        }
    }

    public static int OnGetMediaFlag()
    {
        return -1;
    }
    
    public static void OnShowVideoAds()
    {
        Debug.Log("nemo--弹出视频广告：");
    }

}
