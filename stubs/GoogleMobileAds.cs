// Stand-in for Google Mobile Ads for Unity (namespace GoogleMobileAds.Api), an ad service that no
// registry serves and that is not rebuilt: the members that AdBanner calls, with ads that load or
// fail on the next frame, as a network answer would, and AdServer, which holds what was requested
// and shown and the setting that there is no ad to serve.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class AdServer
    {
        // The setting: when true, every load fails with "No fill".
        public static bool NoFill;
        public static readonly List<AdRequest> BannerRequests = new List<AdRequest>();
        public static readonly List<AdRequest> InterstitialRequests = new List<AdRequest>();
        // The banners on screen: loaded and not destroyed.
        public static readonly List<BannerView> Banners = new List<BannerView>();
        public static int InterstitialsShown;

        public static void Reset()
        {
            NoFill = false;
            BannerRequests.Clear();
            InterstitialRequests.Clear();
            Banners.Clear();
            InterstitialsShown = 0;
        }
    }

    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddExtra(string key, string value)
            {
                request.Extras[key] = value;
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public sealed class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class RewardBasedVideoAd
    {
    }

    public class BannerView
    {
        bool destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            AdServer.BannerRequests.Add(request);
            Host.NextFrame(() =>
            {
                if (destroyed)
                    return;
                if (AdServer.NoFill)
                {
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
                    return;
                }
                AdServer.Banners.Add(this);
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Destroy()
        {
            destroyed = true;
            AdServer.Banners.Remove(this);
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request)
        {
            AdServer.InterstitialRequests.Add(request);
            Host.NextFrame(() =>
            {
                if (AdServer.NoFill)
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
                else
                    loaded = true;
            });
        }

        public bool IsLoaded() => loaded;

        // Shown now; the viewer closes it in the next frame.
        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            AdServer.InterstitialsShown++;
            Host.NextFrame(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
        }

        public void Destroy() => loaded = false;
    }
}
