using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using PlayFab;
using PlayFab.ClientModels;



public class AdBanner : MonoBehaviour
{
    private BannerView bannerView;
    private bool adsup = false;
    private bool suspend = false;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    private GameObject main;
    private MainMenu menu;
    private bool findMenu;
    public int consent;
    public bool vidReady;

    void Awake()
    {
        DontDestroyOnLoad(this);
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }


    // Use this for initialization
    void Start()
    {

        consent = PlayerPrefs.GetInt("consent");

        #if UNITY_EDITOR
                string appId = "YOUR_ADMOB_APP_ID";
        #elif UNITY_ANDROID
                string appId = "YOUR_ADMOB_APP_ID";
        #else
                string appId = "unexpected_platform";
        #endif

        MobileAds.Initialize(appId);
        
        RequestInter();
        LoadBanner();
    }

void Update()
    {
        if (!findMenu)
        {
        main = GameObject.Find("ScriptRunnerMain");
        if (main != null)
            {
                menu = main.GetComponent<MainMenu>();
                findMenu = true;
            }
        }

        if (menu != null && menu.openCount == 3)
        {
            menu.openCount = 0;
            PlayerPrefs.SetInt("xCount", menu.openCount);
            ShowInter();
        }

        if (main != null)
        {
            findMenu = false;
        }
    }

    public void LoadBanner()
    {
        if (!adsup)
        {
            RequestBannerTop();
        }
    }

public void ShowInter()
    {
        if (interstitial.IsLoaded())
        {
            DestroyBanner();
            interstitial.Show();
        }
    }


    private void RequestBannerTop()
    {
#if UNITY_EDITOR
        string adUnitId = "YOUR_ADMOB_BANNER_TEST_UNIT_ID";
#elif UNITY_ANDROID
        string adUnitId = "YOUR_ADMOB_BANNER_UNIT_ID"; 
#else
        string adUnitId = "unexpected_platform";
#endif

        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        this.bannerView.OnAdLoaded += this.HandleOnBannerLoaded;
        this.bannerView.OnAdFailedToLoad += this.HandleOnBannerFailedToLoad;

        if (consent == 2)
        {
            AdRequest request = new AdRequest.Builder().AddExtra("npa", "1").Build();
            bannerView.LoadAd(request);
        }
        else
        {
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
    }
    private void RequestInter()
    {
#if UNITY_EDITOR
string adUnitId = "YOUR_ADMOB_INTERSTITIAL_TEST_UNIT_ID";
#elif UNITY_ANDROID
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
#else
string adUnitId = "unexpected_platform";
#endif

        interstitial = new InterstitialAd(adUnitId);
        this.interstitial.OnAdFailedToLoad += this.Interstitial_OnAdFail;
        this.interstitial.OnAdClosed += this.Interstitial_OnAdClosed;


        if (consent == 2)
        {
            AdRequest request = new AdRequest.Builder().AddExtra("npa", "1").Build();
            interstitial.LoadAd(request);
            Debug.Log("consentNPA");
        }
        else
        {
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
            Debug.Log("consentPA");
        }
    }

public void HandleOnBannerLoaded(object sender, EventArgs args)
    {
        adsup = true;
        UpdateBanner();
    }

    public void HandleOnBannerFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
        adsup = false;
        bannerView.Destroy();
        StartCoroutine(ReloadBanner(30));
    }

    private void Interstitial_OnAdClosed(object sender, System.EventArgs e)
    {
        UpdateInsta();
        interstitial.Destroy();
        RequestInter();
        LoadBanner();
    }

    private void Interstitial_OnAdFail(object sender, AdFailedToLoadEventArgs args)
    {
        interstitial.Destroy();
        StartCoroutine(ReloadInter(30));
    }

    public void DestroyBanner()
    {
        Debug.Log("destroy");
        adsup = false;
        bannerView.Destroy();

    }

    IEnumerator OnApplicationPause(bool pauseState)
    {
        if(pauseState)
        {
        DestroyBanner();
        }
        else
        {
            yield return new WaitForSeconds(2);
            LoadBanner();
        }
}

    private void UpdateBanner()
    {
        var request = new UpdatePlayerStatisticsRequest
        {
            // request.Statistics is a list, so multiple StatisticUpdate objects can be defined if required.
            Statistics = new List<StatisticUpdate> {
               new StatisticUpdate { StatisticName = "TopMob", Value = 1 },
            }
        };
        PlayFabClientAPI.UpdatePlayerStatistics(request,
                    result =>
                    {
                        Debug.Log("CompleteBan");
                    },
                    error => { Debug.Log(error.GenerateErrorReport()); });
    }

    private void UpdateInsta()
    {
        var request = new UpdatePlayerStatisticsRequest
        {
            // request.Statistics is a list, so multiple StatisticUpdate objects can be defined if required.
            Statistics = new List<StatisticUpdate> {
               new StatisticUpdate { StatisticName = "Insta", Value = 1 },
            }
        };
        PlayFabClientAPI.UpdatePlayerStatistics(request,
                    result =>
                    {
                        Debug.Log("CompleteInsta");
                    },
                    error => { Debug.Log(error.GenerateErrorReport()); });
    }

    IEnumerator ReloadBanner(float reloadbannertimer)
    {
        while (reloadbannertimer > 0)
        {
            yield return new WaitForSeconds(1);
            reloadbannertimer--;
            if (reloadbannertimer == 0)
            {
                LoadBanner();
            }
        }
    }

    IEnumerator ReloadInter(float reloadintertimer)
    {
        while (reloadintertimer > 0)
        {
            yield return new WaitForSeconds(1);
            reloadintertimer--;
            if (reloadintertimer == 0)
            {
                RequestInter();
            }
        }
    }
}
