// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): a plain ad service that serves no ads.
// Ads load at once, showing one prints a line, and a rewarded ad hands its Reward to the callback, as
// when the ad was watched to its end.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class LoadAdError
    {
    }

    public class Reward
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class InterstitialAd
    {
        string adUnitId;

        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> adLoadCallback)
        {
            adLoadCallback(new InterstitialAd { adUnitId = adUnitId }, null);
        }

        public void Show()
        {
            Console.WriteLine("Ad: interstitial " + adUnitId + " shown");
        }
    }

    public class RewardedAd
    {
        string adUnitId;

        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> adLoadCallback)
        {
            adLoadCallback(new RewardedAd { adUnitId = adUnitId }, null);
        }

        public void Show(Action<Reward> userRewardEarnedCallback)
        {
            Console.WriteLine("Ad: rewarded " + adUnitId + " shown");
            userRewardEarnedCallback(new Reward { Type = "reward", Amount = 1 });
        }
    }
}
