using GoogleMobileAds.Api;
using PlayFab;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    // The first scene: "Ads" with AdBanner, and Login; the player signed in and the ads answered.
    static void Launch()
    {
        Make<AdBanner>("Ads");
        Make<Login>("Login");
        Host.Run(0.1);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void StartRequestsABannerAndAnInterstitialNonPersonalOnlyForConsent2(int consent, bool npa)
    {
        PlayerPrefs.SetInt("consent", consent);
        Launch();
        Assert.Single(AdServer.BannerRequests);
        Assert.Single(AdServer.InterstitialRequests);
        Assert.Equal(npa, AdServer.BannerRequests[0].Extras.TryGetValue("npa", out string b) && b == "1");
        Assert.Equal(npa, AdServer.InterstitialRequests[0].Extras.TryGetValue("npa", out string i) && i == "1");
    }

    [Fact]
    public void LoadedBannerIsShownAndSendsTopMob()
    {
        Launch();
        Assert.Single(AdServer.Banners);
        Assert.Equal(1, PlayFabServer.Statistic("TopMob"));
    }

    [Fact]
    public void ThirdOpenShowsTheInterstitialWhenTheMenuIsBack()
    {
        Launch();
        for (int i = 0; i < 3; i++)
        {
            OpenMenu().Arrow();
            Host.Run(0.1);
        }
        Assert.Equal(0, AdServer.InterstitialsShown);

        // After three counted opens, the next return to the menu is expected to show the
        // interstitial at once, set xCount back to 0 and take the banner down.
        OpenMenu();
        Assert.Equal(0, PlayerPrefs.GetInt("xCount"));
        Assert.Empty(AdServer.Banners);
        Assert.Equal(1, AdServer.InterstitialsShown);

        Host.Run(0.1);
        Assert.Equal(1, PlayFabServer.Statistic("Insta"));
        Assert.Equal(2, AdServer.InterstitialRequests.Count);
        Assert.Single(AdServer.Banners);
    }

    [Fact]
    public void FailedAdsAreRequestedAgainAfter30Seconds()
    {
        AdServer.NoFill = true;
        Launch();
        // This leaves 5 + 1490 frames, or 29.9 s since launch, which is still short of the retry.
        // The 10 frames after it pass 30 s.
        Host.Run(29.8);
        Assert.Single(AdServer.BannerRequests);
        Assert.Single(AdServer.InterstitialRequests);
        Host.Run(0.2);
        Assert.Equal(2, AdServer.BannerRequests.Count);
        Assert.Equal(2, AdServer.InterstitialRequests.Count);
        Assert.Empty(AdServer.Banners);
    }

    [Fact]
    public void PauseRemovesTheBannerAndResumeBringsItBackAfter2Seconds()
    {
        Launch();
        Host.Pause(true);
        Assert.Empty(AdServer.Banners);
        Host.Pause(false);
        // After 95 frames (1.9 s) the banner is still gone. Ten more frames reach 2.1 s, by which
        // time the second banner request has loaded.
        Host.Run(1.9);
        Assert.Empty(AdServer.Banners);
        Host.Run(0.2);
        Assert.Single(AdServer.Banners);
        Assert.Equal(2, AdServer.BannerRequests.Count);
    }
}
