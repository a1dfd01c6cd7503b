using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour
{
    [SerializeField]
    private string BannerAdId;   
    [SerializeField]
    private string InterstitialAdId;

    [HideInInspector]
    public int GameStatus;

    public enum BannerSize
    {
        Smart, Simple
    }

    public enum BannerAt
    {
        Top, Bottom,
    }

    public BannerSize Banner_Size = BannerSize.Smart;
    public BannerAt Banner_Position = BannerAt.Bottom;
   
    private BannerView AdmobBanner;
    private InterstitialAd AdmobInterstitial;
    private RewardBasedVideoAd rewardBasedVideo;


    [HideInInspector]
    public bool IsGameFirstLoop = true; 

    private static AdsManager instance = null;

    /// <summary>
    /// Reading this before any AdsManager has woken creates a bare one whose serialized ad ids are
    /// unset, so a scene-placed instance should exist first.
    /// </summary>
    public static AdsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("AdsManager").AddComponent<AdsManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Only the first AdsManager survives; a later copy destroys itself at once, so banners,
    /// interstitials and the Chartboost cache are set up a single time per app run.
    /// </summary>
    void Awake()
    {
        if (instance != null)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            string appId = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";

            MobileAds.Initialize(appId);

            // Exactly one of the four branches matches any size and position pair, so only one
            // banner is created at startup.
            if (Banner_Size == BannerSize.Simple && Banner_Position == BannerAt.Top)
            {
                Debug.Log("Simple top");
                ShowBannerAtTop();
            }
            else if (Banner_Size == BannerSize.Simple && Banner_Position == BannerAt.Bottom)
            {
                Debug.Log("Simple Bottom");
                ShowBannerAtBottom();
            }
            if (Banner_Size == BannerSize.Smart && Banner_Position == BannerAt.Top)
            {
                Debug.Log("smart top");
                ShowSmartBannerAtTop();
            }
            else if (Banner_Size == BannerSize.Smart && Banner_Position == BannerAt.Bottom)
            {
                Debug.Log("smart Bottom");
                ShowSmartBannerAtBottom();
            }

            
            InitInterstitial();
            // Caching ahead lets ShowChartBoostInterstitial show at once on its first call instead
            // of only requesting an ad.
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);

            // GameStatus is reset to 0 on every launch; Loading uses 0 to show the Chartboost
            // interstitial on the first pass through the loading screen.
            PlayerPrefs.SetInt("GameStatus", 0);
            GameStatus = PlayerPrefs.GetInt("GameStatus", 0);
        }
    }

    /// <summary>
    /// Call For Smart Banner Ad
    /// </summary>
    public void InitSmartBannerAtTop()
    {
        // Create a smart banner at the top of the screen.
        AdmobBanner = new BannerView(BannerAdId, AdSize.SmartBanner, AdPosition.Top);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        AdmobBanner.LoadAd(request);
    }

    public void InitSmartBannerAtBottom()
    {
        // Create a smart banner at the bottom of the screen.
        AdmobBanner = new BannerView(BannerAdId, AdSize.SmartBanner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        AdmobBanner.LoadAd(request);
    }


    /// <summary>
    /// Call For Simple Banner Ad
    /// </summary>
    public void InitBannerAtTop()
    {
        // Create a 320x50 banner at the top of the screen.
        AdmobBanner = new BannerView(BannerAdId, AdSize.Banner, AdPosition.TopLeft);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        AdmobBanner.LoadAd(request);
    }

    public void InitBannerAtBottom()
    {
        // Create a 320x50 banner at the bottom of the screen.
        AdmobBanner = new BannerView(BannerAdId, AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        AdmobBanner.LoadAd(request);
    }

    //SHow Smart Banner
    public void ShowSmartBannerAtTop()
    {
        InitSmartBannerAtTop();
        // Each Show call builds a new BannerView and replaces AdmobBanner, so calling these
        // repeatedly creates a new banner each time.
        AdmobBanner.Show();
    }
    public void ShowSmartBannerAtBottom()
    {
        InitSmartBannerAtBottom();
        AdmobBanner.Show();
    }

    //show Simple Banner
    public void ShowBannerAtTop()
    {
        InitBannerAtTop();
        AdmobBanner.Show();
    }
    public void ShowBannerAtBottom()
    {
        InitBannerAtBottom();
        AdmobBanner.Show();
    }
    //Hide Banner
    public void HideBanner()
    {
        // Throws if no banner was ever created; Awake creates one for every BannerSize and
        // BannerAt pair.
        AdmobBanner.Hide();
    }

    public void InitInterstitial()
    {
        // Release the interstitial this one replaces.
        if (AdmobInterstitial != null)
        {
            AdmobInterstitial.Destroy();
        }
        // Initialize an InterstitialAd.
        AdmobInterstitial = new InterstitialAd(InterstitialAdId);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        AdmobInterstitial.LoadAd(request);
    }


    /// <summary>
    /// When no ad is ready nothing is shown this time; a fresh request is made so a later call can
    /// succeed.
    /// </summary>
    public void ShowInterstitial()
    {
        if (AdmobInterstitial.IsLoaded())
        {
            AdmobInterstitial.Show();
        }

        else
        {         
            InitInterstitial();
        }

    }

    /// <summary>
    /// Same show-or-cache pattern as ShowInterstitial, for the HomeScreen location.
    /// </summary>
    public void ShowChartBoostInterstitial() {
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.HomeScreen))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
        }
        else
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
        }
    }

}
