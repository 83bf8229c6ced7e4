/*
 * Connects the game to the Android activity for banners, interstitials, full-screen and rewarded
 * videos, dialogs and extra buttons. Each call fetches UnityPlayer.currentActivity and calls one
 * of its methods by name. Static state holds per-entry-point show rates, timing intervals and a
 * single pending reward callback. GetOpen can replace the rates and some intervals with values
 * from the activity. ShowVideo and RewardConfirm store the callback, and AndroidSdkResult runs it
 * when a message reports success. Start, Update and AndroidSdkResult need a live component; every
 * other member is static.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class YAdsController : MonoBehaviour
{
    private static int rewardInsertRate;
    private float bannerCloseTime;

    /// <summary>
    /// 激励视频回调参数
    /// </summary>
    public static int unlockId;
    public static bool canInstanceBuild;
    /// <summary>
    /// This is a single pending reward slot: each assignment replaces the previous callback, and
    /// AndroidSdkResult runs and clears it on success.
    /// </summary>
    public static Action OnRewardAction;
    /// <summary>
    /// Only ShowBanner, ShowVideo, ShowInsert and ShowFullVideo check this flag; the dialogs and
    /// button methods ignore it.
    /// </summary>
    public static bool OpenAd;
    private void Start()
    {
        Debug.LogError("yyy YAdsController  "+ gameObject.name);
        // GameObject.Find matches an active object by name. If no object is named
        // AndroidCallUnity, this component is destroyed with its scene like any other.
        if (GameObject.Find("AndroidCallUnity"))
        {
            DontDestroyOnLoad(this.transform.gameObject);
        }
        // GetOpen runs first, so later rate checks and the Update timers use the activity's
        // values.
        GetOpen();
        ShowBanner("TOP");
    }

    /// <summary>
    /// 展示吐司
    /// </summary>
    /// <param name="message"></param>
    public static void ShowToast(string message)
    {
        // There is no try/catch here, so a failed Java call throws to the caller. The same holds
        // for Exit, CloseBanner, RewardConfirm, the button methods and both reward dialogs.
        AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowToast", message);  // 注意， 这儿只有一个参数。
        Debug.LogError("YAdsController ShowToast " + message);
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public static void Exit()
    {
        Debug.LogError("YAdsController Exit " );
        AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("logout");

    }

    /// <summary>
    /// 关闭Banner广告
    /// </summary>
    public static void CloseBanner()
    {
        Debug.LogError("YAdsController CloseBanner");
        AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("closeBannerAD");
    }
    /// <summary>
    /// These intervals are in seconds, since Update compares them with Time.time. The static
    /// constructor body runs after the field initializers, so instertTime ends up 0, not 120.
    /// </summary>
    public static float instertTime = 120;
    public static float RewardVideoTime = 300;
    public static float FullVideoTime = 180;
    /// <summary>
    /// These hold the Time.time stamp of each timer's last trigger. Because they start at 0, each
    /// first trigger comes one full interval after startup.
    /// </summary>
    public static float current_RewardTime;
    public static float current_FreeRewardTime;
    public static float current_FullTime;
    public static float current_InsertTime;
    /// <summary>
    /// These reward amounts appear in the dialog text and are passed to CrystalsManager; GetOpen
    /// may replace both.
    /// </summary>
    public static int rewardDiamond = 20;
    public static int rewardgoldcount=2;
    public static float AutoRewardTime = 180;
    //每个入口点的概率
    public static int[] customizeTexts;
    /// <summary>
    /// Sets the startup defaults. Where a field also has an initializer, the value set here wins.
    /// </summary>
    static YAdsController()
    {
        // This runs while the component is created during scene load, where the engine's clock may
        // not be read; it reads 0 while the first scene loads.
        current_RewardTime = 0;
        current_FreeRewardTime= 0;
        current_FullTime = 0;
        instertTime = 0;
        OpenAd = true;
        canInstanceBuild = false;
        rewardInsertRate = 100;
        // Indices are entry-point types, and each value is a percent chance for RateIn. GetOpen
        // also reads 14 and 16 as minutes, and 15 and 17 as reward counts.
        customizeTexts = new int[] {  //0
                                        100,
                                        20,
                                        100,
                                        50,
                                        50,
                                        100,//5
                                        100,
                                        100,
                                        100,
                                        100,
                                        30,//10
                                        100,
                                        100,
                                        100,
                                        5,//14
                                        20,
                                        2,
                                         2};
    }
    //拉取后台配置
    public static void GetOpen()
    {
        // Any exception, including a failed Java call, is caught and logged.
        try
        {
            AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
            int[] texts = jo.Call<int[]>("GetCustomText");
            // A null array keeps every current value.
            if (texts == null)
            {
                Debug.Log(":::::::::后台参数链接有误");
            }
            else
            {
                //打印接受
                for (int i = 0; i < texts.Length; i++)
                {
                    Debug.Log(string.Format("第{0}个元素={1}", i, texts[i]));
                }
                // The clone is assigned before any fixed index is read, so an array shorter than
                // 18 still replaces the rates. With 16 entries, RewardVideoTime and rewardDiamond
                // update, then texts[16] throws and the last two values stay as they were.
                customizeTexts = (int[])texts.Clone();
                // Minutes become seconds: 5 gives 300.
                RewardVideoTime = texts[14] * 60;
                rewardDiamond = texts[15];
                AutoRewardTime = texts[16] * 60;
                rewardgoldcount = texts[17];

            }
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            Debug.Log("后台参数解析错误");
        }
    }
    //回调方法Android
    public void AndroidSdkResult(string msg)
    {
        Debug.Log("观看视频返回  " + msg);
        // These are substring checks, so "success20" matches both. That message first runs and
        // clears the pending callback, whatever set it, and then grants rewardDiamond.
        if (msg.Contains("success")) //接受：回调观看视频成功
        {
            if (OnRewardAction != null)
            {
                // The callback is cleared only after it returns. If it throws, it stays pending
                // for the next success.
                OnRewardAction();
                OnRewardAction = null;
            }
        }
        if (msg.Contains("success20"))  //接受：回调观看视频成功
        {
            GetDiomand();
            
        }
    }

    private void Update()
    {

        // Escape calls Exit on every press; this code asks for no confirmation.
        if (Input.GetKeyDown(KeyCode.Escape)) //Android或者电脑 用esc这个KEy CODE来捕获按下了返回按钮。
        {
            Exit();
        }

        if (Time.time - current_InsertTime >= instertTime)
        {
            current_InsertTime = Time.time;
        }

        // The reward dialog opens once RewardVideoTime seconds have passed since the last stamp.
        // ShowVideo also restamps, so a video the game shows postpones it. With 300 and a stamp at
        // 0, it first fires on the first frame at or after 300 s.
        if (Time.time - current_RewardTime >= RewardVideoTime)
        {
            Debug.LogError("定时激励对话框");
            ShowAutoRewardConfirmDialog();
            current_RewardTime = Time.time;
        }
        if (Time.time - current_FullTime >= FullVideoTime)
        {
            current_FullTime = Time.time;
        }

        // This opens the free dialog and then replaces the pending callback with GetFreeDiomand,
        // so any callback stored earlier by ShowVideo or RewardConfirm is lost.
        if (Time.time - current_FreeRewardTime >= AutoRewardTime)
        {
            Debug.LogError("定时免费激励对话框");
            ShowFreeRewardDialog();
            OnRewardAction = delegate ()
            {
                GetFreeDiomand();
            };
            current_FreeRewardTime = Time.time;
           
        }

    }

    /// <summary>
    /// 展示banner
    /// </summary>
    public static void ShowBanner(string pos)
    {

        Debug.Log("YadsController.ShowBanner");

        if (!OpenAd)
        {
            Debug.Log("Ad didn't Open");
            return;
        }
        //若开关关闭，提示开关处于关闭状态；
        //若开关打开，执行代码；
        try
        {
            // Exceptions from the Java call are caught and logged, so callers never see a failed
            // banner request.
            Debug.LogError("YAdsController ShowBanner");  //展示Banner广告
            AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showBannerAD",pos);
        }
        catch
        {
            Debug.Log("ShowBanner错误");
        }
      
    }

    /// <summary>
    /// 展示视频下载广告
    /// </summary>
    public static void ShowVideo(int type, string desc, Action action)
    {
        Debug.Log("YadsController.ShowVideo : " + desc);
        // Type 30 skips the rate check. Any other type indexes customizeTexts, so a type outside
        // the array throws before the try block is reached.
        if (type != 30)
        {
            // A failed roll returns before action is stored, so that action never runs.
            if (!RateIn(customizeTexts[type]))
            {
                Debug.Log("ShowVideo,But Rate is too small" + customizeTexts[type]);
                return;
            }

        }
        if (!OpenAd)
        {
            Debug.Log("ShowVideo,But Ad didn't Open");
            return;
        }

        try
        {
            Debug.LogError("YAdsController ShowVideo"+ type);
            // The action is stored before the Java call. If that call throws, the action stays
            // pending even though no video was requested.
            OnRewardAction = action;
            AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showRewardVideo", type, desc);
            // The stamp is set only after a successful call; it delays the timed reward dialog in
            // Update.
            current_RewardTime = Time.time;
        }
        catch
        {
            Debug.Log("ShowVideo错误");
        }
    }

    /// <summary>
    /// 广告类型：插屏广告
    /// 展示插屏广告
    /// </summary>
    public static void ShowInsert(int type, string desc)
    {
        Debug.Log("YadsControls.ShowInsert : " + type +"  " + desc);
        // The gating order matches ShowVideo: a rate roll for types other than 30, then OpenAd,
        // then a guarded Java call that receives both type and desc.
        if (type != 30)
        {
            if (!RateIn(customizeTexts[type]))
            {

                Debug.Log("ShowInsert,But Rate is too small" + customizeTexts[type]);
                return;
            }

        }
        if (!OpenAd)
        {
            Debug.Log("ShowInsert,But Ad didn't Open");
            return;
        }
        try
        {
            AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showInteractionAD", type, desc);
            Debug.Log("展示插屏" + type + desc);
        }
        catch
        {
            Debug.Log("ShowInsert错误");

        }


    }

    /// <summary>
    /// 广告类型：全屏广告
    /// 展示全屏广告
    /// </summary>
    public static void ShowFullVideo(int type, string desc)
    {

        Debug.Log("YadsController.ShowFullVideo : " + desc);

        // Here type and desc only pick the rate and feed the logs; the Java call receives no
        // arguments.
        if (type != 30)
        {
            if (!RateIn(customizeTexts[type]))
            {
                Debug.Log("ShowFullVideo,But Rate is too small" + customizeTexts[type]);
                return;
            }

        }
        if (!OpenAd)
        {
            Debug.Log("ShowFullVideo,But Ad didn't Open");
            return;
        }
        try
        {
            Debug.LogError("YAdsController ShowFullVideo"+ type);
            AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showFullRewardVideo");
            // Restamps the full-video timer that Update checks.
            current_FullTime = Time.time;
        }
        catch (Exception)
        {
            Debug.Log("ShowFullVideo错误");
        }
    }

    /// <summary>
    /// 展示激励视频对话弹窗
    /// </summary>
    /// <param name="currentAction"></param>
    public static void RewardConfirm(string message, int type, string desc, Action currentAction)
    {
        // There is no rate or OpenAd gate. Because the callback is stored first, it stays pending
        // even if the dialog call throws.
        OnRewardAction = currentAction;
        AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("rewardConfirmDialog", message, type, desc);
        Debug.Log("YAdsController rewardConfirmDialog " + message);
    }

    /// <summary>
    /// 轮盘概率
    /// </summary>
    /// <param name="rate"></param>
    /// <returns></returns>
    public static bool RateIn(int rate)
    {
        // Random.Range(0, 100) yields 0–99. A rate of 20 passes on 20 of 100 rolls, 0 never passes,
        // and 100 or more always passes.
        return rate > UnityEngine.Random.Range(0, 100);
    }

    /// <summary>
    /// 展示更多游戏
    /// </summary>
    /// <param name="left"></param>
    /// <param name="top"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    public static void ShowMoreGames(int left, int top, int width, int height)
    {
        Debug.LogError("YAdsController MoreGames");
        AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
        // The four values go to the activity unchanged; nothing here checks OpenAd.
        jo.Call("showMoreGameBtn", left, top, width, height);
    }

    /// <summary>
    /// 隐藏更多游戏按钮
    /// </summary>
    public static void HideMoreGame()
    {
        Debug.LogError("YAdsController HideMoreGame");
        AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("hideMoreGameBtn");
    }
    /// <summary>
    /// 反馈控件
    /// </summary>
    /// <param name="left"></param>
    /// <param name="top"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    public static void ShowFeedback(int left, int top, int width, int height)
    {
        Debug.LogError("YAdsController Feedback");
        AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
        // Like ShowMoreGames, this passes the rectangle unchanged and checks neither OpenAd nor
        // the rates.
        jo.Call("showFeedbackBtn", left, top, width, height);
    }

    public static void HideFeedback()
    {
        Debug.LogError("YAdsController HideFeedback");
        AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("hideFeedBackBtn");
    }

    

    /// <summary>
    /// 显示定时激励弹窗
    /// </summary>
    public static void ShowAutoRewardConfirmDialog()
    {
        Debug.Log("YAdsController ShowAutoRewardConfirmDialog");
        AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
        // The dialog gets type 20, with rewardDiamond in its text. No callback is stored here; the
        // grant comes from the "success20" check in AndroidSdkResult. That same message also runs
        // any callback still pending, such as GetFreeDiomand from the free dialog.
        jo.Call("ShowRewardConfirmDialog", "是否观看视频免费获取钻石*" + rewardDiamond, 20, "是否观看视频免费获取钻石*" + rewardDiamond);
        // Interstitial entry 7 has rate 100 by default, so it passes unless GetOpen has changed
        // it.
        ShowInsert(7, "自动激励弹窗插屏");

    }

    /// <summary>
    /// 显示定时免费奖励弹窗
    /// </summary>
    public static void ShowFreeRewardDialog()
    {
        Debug.Log("YAdsController ShowFreeRewardDialog");
        AndroidJavaObject AndroidPluginCall = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = AndroidPluginCall.GetStatic<AndroidJavaObject>("currentActivity");
        // The dialog gets type 25, with rewardgoldcount in its text. Update stores GetFreeDiomand
        // only after this returns, so a call from elsewhere leaves whatever callback was already
        // pending.
        jo.Call("ShowFreeRewardDialog", "恭喜获得隐藏奖励钻石*" + rewardgoldcount, 25, "恭喜获得隐藏奖励钻石*" + rewardgoldcount);
        ShowInsert(7, "自动激励弹窗插屏");

    }

    public static void GetDiomand()
    {
        // The amount is read at call time, so a value loaded by GetOpen applies to every later
        // grant.
        CrystalsManager.ChangeCrystalsCount(rewardDiamond);
    }
    public static void GetFreeDiomand()
    {
        CrystalsManager.ChangeCrystalsCount(rewardgoldcount);
    }
}
