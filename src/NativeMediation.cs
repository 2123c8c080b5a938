/*
 * Bridges the game to a Java-side ad mediation manager. Start creates the AndroidJavaObject, then
 * passes it the app and ad unit IDs and the Unity version. Every later call checks that the object
 * exists and then forwards a method name. Unity lifecycle callbacks are mapped onto the manager's
 * start, resume, pause, stop, destroy and back-press calls. The rewarded-video result callbacks
 * forward to AdsManager.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class NativeMediation : MonoBehaviour
{
    /// <summary>
    /// Public static field assigned in Awake; if several instances wake, the last one to wake is
    /// kept.
    /// </summary>
    public static NativeMediation getInstance;

    [Header ("Application ID")]
    public string appId;

    [Header ("Interstitial Ad")]
    public string interstitialAdUnitId;

    [Header ("Rewarded Vide Ad")]
    public string rewardedAdUnitId;

    [Header ("Test Device")]
    public string testDeviceId;

    [Header ("Charboost")]
    public string chartboostAppId;
    public string chartboostAppSignature;


    private AndroidJavaObject jo;
    /// <summary>
    /// Fully qualified Java class name that the AndroidJavaObject constructor instantiates.
    /// </summary>
    private string javaObjPath = "ellatec.com.nativeadmobmediation.MediationNativeManager";

    void Awake()
    {
        getInstance = this;
    }

    // Use this for initialization
    void Start()
    {
        jo = new AndroidJavaObject(javaObjPath);
        // Initialization comes first, then the Unity version is reported; both use the object just
        // created.
        InitializeAdmobMediation();
        SetUnityFrameWork();

    }

    public void ShowNativeToast(string msg)
	{
		if (jo != null)
		{
            jo.Call("ShowToast", msg);
		}
	}

    void InitializeAdmobMediation()
    {
        if (jo != null)
        {
            // All six Inspector strings go through in this order; the Java side receives them
            // positionally.
            jo.Call("InitializeMobileAdsSDK", appId, interstitialAdUnitId, rewardedAdUnitId, testDeviceId, chartboostAppId, chartboostAppSignature);
        }
    }

    public void ShowInterstitialAd()
    {
        if (jo != null)
        {
            jo.Call("ShowInterstitialAd");
        }
    }

    public void ShowRewardedVideo()
    {
        if (jo != null)
        {
            jo.Call("ShowRewardedVideo");
        }
    }

    /// <summary>
    /// The string argument is not used; only the completion is passed on to AdsManager.
    /// </summary>
    public void OnCompleteRewardedVideo(string msg)
    {
        AdsManager.getInstance.OnCompleteRewardedVideoEvent();
    }

    /// <summary>
    /// The message is ignored here as well; only the failure reaches AdsManager.
    /// </summary>
    public void OnFailedRewardedVideo(string msg)
    {
        AdsManager.getInstance.OnFailedRewardedVideoEvent();
    }

    public void SetUnityFrameWork()
    {
        if (jo != null)
        {
            // Sends Application.unityVersion, the version of the running engine.
            jo.Call("SetUnityFramework", Application.unityVersion);
        }
    }

    //************************* Charboost Parts ************************//
    public void ShowChartboostCrossPromotionInterstitial()
    {
        if (jo != null)
        {
            jo.Call("ShowCrossPromoInterstitial");
        }
    }

    public void OnStartForChartboost()
    {
        if (jo != null)
        {
            jo.Call("onStart");
        }
    }

    public void OnResumeForChartboost()
    {
        if (jo != null)
        {
            jo.Call("onResume");
        }
    }

    public void OnPauseForChartboost()
    {
        if (jo != null)
        {
            jo.Call("onPause");
        }
    }

    public void OnStopForChartboost()
    {
        if (jo != null)
        {
            jo.Call("onStop");
        }
    }

    public void OnDestroyForChartboost()
    {
        if (jo != null)
        {
            jo.Call("onDestroy");
        }
    }

    public void OnBackPressedForChartboost()
    {
        if (jo != null)
        {
            jo.Call("onBackPressed");
        }
    }

    /// <summary>
    /// Forwards pause when the application pauses and resume when it comes back.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        // A pause maps to onPause; any unpause maps to onResume.
        if (pause)
        {
            OnPauseForChartboost();
        }
        else
        {
            OnResumeForChartboost();
        }
    }

    void OnApplicationFocus(bool focus)
    {
        // Calls onResume whether focus is gained or lost, so a focus loss also sends a resume.
        OnResumeForChartboost();
    }

    void OnDestroy()
    {
        // Destroying this component sends onStop, while quitting the application sends onDestroy.
        OnStopForChartboost();
    }

    void OnApplicationQuit()
    {
        OnDestroyForChartboost();
    }

    void Update()
    {
        // Checked every frame, so each Escape key press (the Android back button) forwards one
        // back-press call.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackPressedForChartboost();
        }
    }
}
