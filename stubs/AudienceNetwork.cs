// Stand-in for the Audience Network SDK (AudienceNetwork) in test mode: a network that always fills, with
// no servers. Load calls the loaded delegate; showing an interstitial logs its impression and closes it.
// The banner's show and dispose are flags.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public enum AdSize
    {
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90
    }

    public enum AdPosition
    {
        CUSTOM,
        TOP,
        BOTTOM
    }

    public class AdView : IDisposable
    {
        public Action AdViewDidLoad;
        public Action<string> AdViewDidFailWithError;
        public Action AdViewWillLogImpression;
        public Action AdViewDidClick;
        public bool shown, disposed;

        public AdView(string placementId, AdSize size)
        {
        }

        public static implicit operator bool(AdView adView)
        {
            return adView != null && !adView.disposed;
        }

        public void Register(GameObject gameObject)
        {
        }

        /// <summary>
        /// The loaded delegate runs inside LoadAd, before it returns, where the real SDK calls it
        /// later, once the network answers.
        /// </summary>
        public void LoadAd()
        {
            AdViewDidLoad?.Invoke();
        }

        public bool IsValid()
        {
            return !disposed;
        }

        public bool Show(AdPosition position)
        {
            shown = true;
            AdViewWillLogImpression?.Invoke();
            return true;
        }

        public void Dispose()
        {
            shown = false;
            disposed = true;
        }
    }

    public class InterstitialAd : IDisposable
    {
        public Action InterstitialAdDidLoad;
        public Action<string> InterstitialAdDidFailWithError;
        public Action InterstitialAdWillLogImpression;
        public Action InterstitialAdDidClick;
        public Action InterstitialAdDidClose;
        public Action interstitialAdActivityDestroyed;
        bool loaded, disposed;

        public InterstitialAd(string placementId)
        {
        }

        public void Register(GameObject gameObject)
        {
        }

        public void LoadAd()
        {
            loaded = true;
            InterstitialAdDidLoad?.Invoke();
        }

        public bool IsValid()
        {
            return loaded && !disposed;
        }

        /// <summary>
        /// The impression and the close both fire within Show, where the real ad stays up until the
        /// user closes it.
        /// </summary>
        public bool Show()
        {
            if (!IsValid())
                return false;
            loaded = false;
            InterstitialAdWillLogImpression?.Invoke();
            InterstitialAdDidClose?.Invoke();
            return true;
        }

        public void Dispose()
        {
            disposed = true;
        }
    }
}
