/*
 * Owns the game's ad objects: Start preloads one rewarded video and shows a banner, and later
 * calls show interstitials, replay or reload the video, and toggle the banner. The static flags
 * and ad handles are shared with the listener classes, which read them in their callbacks to
 * decide rewards, reloads and banner hiding. Callers set the matching reward flag before calling
 * ShowVideoAD so the video listener knows what to pay out.
 */
using HbSdk.Api;
using HbSdk.Listener;
using HbSdk.Type;
using UnityEngine;

public class ADManager : MonoBehaviour
{
    public static bool isADLoadFail = false;
    public static string adVideoID = "YOUR_VIDEO_AD_ID"; 
    public static string adBannerID = "YOUR_BANNER_AD_ID"; 
    public static string adInsertID = "YOUR_INTERSTITIAL_AD_ID"; 
    public static bool firstBanner = false; //First Banner is not displayed
    public static bool isAskforVideoAD = false;
    public static bool isDailyReward = false;
    public static bool isBuySphereWard = false;
    public static bool isGetFourfoldWard = false;

    public HbAdListener listenerVideo;
    public HbAdListener listenerBanner;             
    public HbAdListener listenerInsert;

    public static HbAd video;
    public static HbAd banner;
    public static HbAd insert;


    public static ADManager instance;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // Keeps this object, and the static ad handles it creates, alive across scene loads.
        DontDestroyOnLoad(gameObject);
        listenerVideo = new AdVideoListener();
        video = new HbAd(listenerVideo, HbAdType.Video); //创建视频广告
        video.loadAd(adVideoID); //加载视频广告
        isADLoadFail = false;

        listenerBanner = new AdBannerListener();
        banner = new HbAd(listenerBanner, HbAdType.Banner);

        banner.showAd(adBannerID);    //加载Banner广告
        // Set after showAd so the banner listener hides the banner as soon as it first appears;
        // ShowBannerAD makes it visible later.
        firstBanner = true;

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void LoadAD()
    {
        video.loadAd(adVideoID);
        isADLoadFail = false;
    }

    //Insert AD
    public void ShowInterstitialAD()
    {
        listenerInsert = new AdInterstitialListener();
        // A fresh interstitial is built on every call; its listener advances the level when the ad
        // closes or fails.
        var hbAd = new HbAd(listenerInsert, HbAdType.Interstial);
        hbAd.showAd(adInsertID);
    }
    //Video AD
    public void ShowVideoAD()
    {
        // The video listener sets isADLoadFail on failure, so this call reloads instead of
        // showing, and a later call can show once onAdReady clears the flag.
        if (!isADLoadFail)
        {
            video.showAd(adVideoID);
        }
        else
        {
            LoadAD();
        }
    }
    //Banner AD
    public void ShowBannerAD()
    {
        banner.setVisibility(true);
    }
    //Hide Banner AD
    public void DontShowBannerAD()
    {
        banner.setVisibility(false);
    }
}
