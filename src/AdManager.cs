/*
 * Gives callers static entry points for ad display, forwarding each request to the
 * AdGenerationBannerManager or AdfurikunManager singleton. Show calls are forwarded only when the
 * target banner's CheckShow is true, and hide calls only when its IsVisible is true. Movie-reward
 * handlers are attached per status through a delegate dictionary, and a movie is started only once
 * a reward movie is reported prepared.
 */
using System;
using UnityEngine;

public static class AdManager {
    public enum BannerPosition {
        Bottom,
        Top,
    }

    /// <summary>
    /// Each position maps to the matching ADGType, and a value outside the two enum members falls
    /// through the switch and does nothing.
    /// </summary>
    public static void ShowBanner(BannerPosition bannerPos) {
        switch (bannerPos) {
            case BannerPosition.Bottom: {
                    if (SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.BottomBanner.CheckShow) {
                        SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.ShowADG(AdGenerationBannerManager.ADGType.Bottom);
                    }
                    break;
                }
            case BannerPosition.Top: {
                    if (SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.TopBanner.CheckShow) {
                        SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.ShowADG(AdGenerationBannerManager.ADGType.Top);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Tries both positions, and each is skipped on its own when its banner is not visible.
    /// </summary>
    public static void HideBanner() {
        HideBanner(BannerPosition.Bottom);
        HideBanner(BannerPosition.Top);
    }

    public static void HideBanner(BannerPosition bannerPos) {
        switch (bannerPos) {
            case BannerPosition.Bottom: {
                    if (SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.BottomBanner.IsVisible) {
                        SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.HideADG(AdGenerationBannerManager.ADGType.Bottom);
                    }
                    break;
                }
            case BannerPosition.Top: {
                    if (SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.TopBanner.IsVisible) {
                        SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.HideADG(AdGenerationBannerManager.ADGType.Top);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Uses += on the entry for the status, so several actions can be attached to one status, each
    /// combined with those already stored.
    /// </summary>
    public static void SetDelegate(AdfurikunMovieRewardUtility.ADF_MovieStatus ADFMovieStatus, Action action) {
        SingletonMonoBehaviour<AdfurikunManager>.Instance.MovieRewardDelegateDict[ADFMovieStatus] += action;
    }
    /// <summary>
    /// Uses -= to remove one registration of the action from that status's entry.
    /// </summary>
    public static void RemoveDelegate(AdfurikunMovieRewardUtility.ADF_MovieStatus ADFMovieStatus, Action action) {
        SingletonMonoBehaviour<AdfurikunManager>.Instance.MovieRewardDelegateDict[ADFMovieStatus] -= action;
    }
    /// <summary>
    /// When no reward movie is prepared the whole call is skipped, so the BGM is not paused either.
    /// When one is prepared, the BGM is paused before the movie is requested.
    /// </summary>
    public static void ShowMovie() {
        if (IsPreparedMovie) {
            SingletonMonoBehaviour<SoundManager>.Instance.PauseBGM(false);
            SingletonMonoBehaviour<AdfurikunManager>.Instance.ShowMovie();
        }
    }
    public static bool IsPreparedMovie {
        get { return AdfurikunMovieRewardUtility.instance.isPreparedMovieReward(); }
    }
    const int adfurikunProbability = 1;
    const int adgProbability = 1;


    /// <summary>
    /// The index picks the entry in RectangleBanner, and the same index is passed to ShowRectangle.
    /// </summary>
    public static void ShowCustomSizeAd(int index) {
        if (SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.RectangleBanner[index].CheckShow) {
            SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.ShowRectangle(index);
        }
    }

    public static void HideCustomSizeAd(int index) {
        if (SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.RectangleBanner[index].IsVisible) {
            SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.HideRectangle(index);
        }
    }

    /// <summary>
    /// Follows the same pattern as ShowCustomSizeAd, but over InterstitialBanner.
    /// </summary>
    public static void ShowInterAd(int index) {
        if (SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.InterstitialBanner[index].CheckShow) {
            SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.ShowInterstitial(index);
        }
    }

    public static void HideInterAd(int index) {
        if (SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.InterstitialBanner[index].IsVisible) {
            SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.HideInterADG(index);  
        }
    }

}
