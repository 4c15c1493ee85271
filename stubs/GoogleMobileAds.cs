// Stand-in for the Google Mobile Ads SDK: no network, no ads, it prints what would show.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public enum AdSize
    {
        SmartBanner
    }

    public enum AdPosition
    {
        Top
    }

    public class BannerView
    {
        private readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("Banner ad shows at the " + position.ToString().ToLower());
        }
    }

    public class InterstitialAd
    {
        private bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            // Loading finishes at once here, unlike the real SDK, which loads over the network and
            // reports later.
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Destroy()
        {
            loaded = false;
        }

        public void Show()
        {
            Console.WriteLine("Interstitial ad shows");
            // The player closes it.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
