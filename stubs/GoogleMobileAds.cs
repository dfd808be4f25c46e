/*
 * Stand-in for the AdMob plugin (not the ad service): only the members that the ad scripts call.
 * An ad loads at once, or fails while the phone is offline; a shown interstitial or video stays on
 * screen (Ad.onScreen) until the player closes it, after watching it to the end or early.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static string appId;

        public static void Initialize(string appId)
        {
            MobileAds.appId = appId;
        }
    }

    public class AdRequest
    {
        public readonly List<string> testDevices = new List<string>();

        public class Builder
        {
            private readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public class AdSize
    {
        public static AdSize Banner = new AdSize { name = "Banner" };
        public string name;
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    /// <summary>The stand-in's own part: what the banner, the interstitial and the video share.</summary>
    public abstract class Ad
    {
        /// <summary>The interstitial or video on screen, one at a time.</summary>
        public static Ad onScreen;

        public string adUnitId { get; protected set; }
        protected bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public virtual void LoadAd(AdRequest request)
        {
            loaded = Application.internetReachability != NetworkReachability.NotReachable;
            if (loaded)
            {
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
            }
        }

        public bool IsLoaded() => loaded;

        public virtual void Show()
        {
            if (loaded && onScreen == null)
            {
                loaded = false;
                onScreen = this;
                OnAdOpening?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The player closes the ad on screen.</summary>
        public virtual void Close(bool watchedToEnd)
        {
            onScreen = null;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Destroy()
        {
            loaded = false;
        }

        public override string ToString() => GetType().Name + " " + adUnitId;
    }

    /// <summary>On screen at its position once loaded, until destroyed.</summary>
    public class BannerView : Ad
    {
        public static List<BannerView> shown = new List<BannerView>();
        public readonly AdSize size;
        public readonly AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        public override void LoadAd(AdRequest request)
        {
            base.LoadAd(request);
            if (loaded && !shown.Contains(this))
            {
                shown.Add(this);
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            shown.Remove(this);
        }

        public override string ToString() => base.ToString() + " " + size.name + " at " + position;
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }
    }

    /// <summary>One for the whole process: its events reach every handler ever added.</summary>
    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            LoadAd(request);
        }

        public override void Show()
        {
            if (loaded && onScreen == null)
            {
                base.Show();
                OnAdStarted?.Invoke(this, EventArgs.Empty);
            }
        }

        public override void Close(bool watchedToEnd)
        {
            if (watchedToEnd)
            {
                OnAdRewarded?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
            }
            base.Close(watchedToEnd);
        }
    }
}
