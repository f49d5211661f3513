using System;
using GoogleMobileAds.Api;

/// <summary>
/// The game's ad manager. One interstitial and one rewarded ad are kept loaded; each call shows the
/// loaded one and loads the next.
/// </summary>
public class AdmobManager {

    private const string interstitialId = "INTERSTITIAL_AD_UNIT_ID";
    private const string rewardedId = "REWARDED_AD_UNIT_ID";
    private static InterstitialAd interstitial;
    private static RewardedAd rewarded;

    public static void InsterstitialGoster()
    {
        if (interstitial == null)
            InterstitialYukle();
        if (interstitial != null)
        {
            interstitial.Show();
            interstitial = null;
        }
        InterstitialYukle();
    }

    /// <summary>
    /// The callback gets the reward once the ad has been watched to its end.
    /// </summary>
    public static void RewardedReklamGoster(Action<Reward> odul)
    {
        if (rewarded == null)
            RewardedYukle();
        if (rewarded != null)
        {
            rewarded.Show(odul);
            rewarded = null;
        }
        RewardedYukle();
    }

    private static void InterstitialYukle()
    {
        InterstitialAd.Load(interstitialId, new AdRequest(), (ad, error) => { if (error == null) interstitial = ad; });
    }

    private static void RewardedYukle()
    {
        RewardedAd.Load(rewardedId, new AdRequest(), (ad, error) => { if (error == null) rewarded = ad; });
    }
}
