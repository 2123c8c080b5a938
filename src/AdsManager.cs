using UnityEngine;

/// <summary>
/// The game's side of the ads: passes requests on to NativeMediation and turns its rewarded video
/// callbacks into events for whatever offers the video.
/// </summary>
public class AdsManager : MonoBehaviour {

    private static AdsManager _instance = null;

    public delegate void RewardedVideoResult();
    public static event RewardedVideoResult OnRewardedVideoCompleted;
    public static event RewardedVideoResult OnRewardedVideoFailed;

	// Use this for initialization
	void Awake () {
        _instance = this;
	}

    // Getter for Ads Manager
    public static AdsManager getInstance
    {
        get
        {
            return _instance;
        }
    }

    public void ShowGameOverInterstitial()
    {
        NativeMediation.getInstance.ShowInterstitialAd();
    }

    public void ShowCrosspromotionalInterstitial()
    {
        NativeMediation.getInstance.ShowChartboostCrossPromotionInterstitial();
    }

    public void OnCompleteRewardedVideoEvent()
    {
        if (OnRewardedVideoCompleted != null)
        {
            OnRewardedVideoCompleted();
        }
    }

    public void OnFailedRewardedVideoEvent()
    {
        if (OnRewardedVideoFailed != null)
        {
            OnRewardedVideoFailed();
        }
    }
}
