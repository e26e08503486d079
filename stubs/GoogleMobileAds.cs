// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api) in test mode: a network that always fills,
// with no servers. Load raises loaded; show raises opening (rewarded video: started, rewarded, closed;
// interstitial: closed). fills lets a test make rewarded video loads fail.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Debug.Log("Mobile Ads initialized for " + appId);
        }
    }

    public class AdRequest
    {
        public class Builder
        {

            /// <summary>
            /// The builder's settings are ignored and Build gives an empty request, where the real
            /// builder carries them in the request it builds.
            /// </summary>
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                return this;
            }

            public Builder SetGender(Gender gender)
            {
                return this;
            }

            public Builder SetBirthday(DateTime birthday)
            {
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tag)
            {
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

#pragma warning disable CS0067 // the SDK has the event; the test network never leaves the app
    /// <summary>The ad events every format raises.</summary>
    public class TestAd
    {
        protected bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Loaded or failed fires inside the load call, not later as a network answer does in the
        /// real SDK.
        /// </summary>
        protected void Load(bool fills)
        {
            loaded = fills;
            if (fills)
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
        }

        protected void Opening()
        {
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
        }

        protected void Closed()
        {
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : TestAd
    {
        public bool shown;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Load(true);
            shown = true;
        }

        public void Show()
        {
            shown = true;
        }

        public void Hide()
        {
            shown = false;
        }

        public void Destroy()
        {
            shown = false;
        }
    }

    public class InterstitialAd : TestAd
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Load(true);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Opening();
            Closed();
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class RewardBasedVideoAd : TestAd
    {
        static RewardBasedVideoAd instance;
        public static bool fills = true;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public static RewardBasedVideoAd Instance
        {
            get { return instance ?? (instance = new RewardBasedVideoAd()); }
        }

        internal static void Reset()
        {
            instance = null;
            fills = true;
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Load(fills);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// Opening, started, rewarded and closed all fire inside Show, with a fixed reward of one
        /// coin, where the real SDK spreads them over playback and takes the reward from the ad
        /// unit.
        /// </summary>
        public void Show()
        {
            Opening();
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            Closed();
        }
    }
}
