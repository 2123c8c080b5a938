/*
 * Title screen. Each time it is enabled, it asks AdsManager for a cross-promotion interstitial.
 * Its buttons play a tap sound, then go to level selection, open the settings popup or open
 * external pages.
 */
using UnityEngine;

public class TitleUI : MonoBehaviour {

    public GameObject settingsPopup;

    void OnEnable()
    {
        // Runs on every activation, including a return from level selection, not only the first
        // time.
        AdsManager.getInstance.ShowCrosspromotionalInterstitial();
    }

	// Use this for initialization
	void Awake () {
	}
	
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnClickPlay()
    {
        SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.UITAP);
        // The switch to level selection waits 0.33 seconds so the tap sound can play first.
        UIManager.getInstance.ShowUIWithDelay(UI.SELECTION, 0.33f);
    }

    public void OnOpenSettings()
    {
        SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.UITAP);
        // The popup opens after 0.3 seconds through a by-name Invoke, so OpenSettings must keep
        // its name.
        Invoke("OpenSettings", 0.3f);
    }

    void OpenSettings()
    {
        settingsPopup.SetActive(true);
    }

    public void OnClickMore()
    {
        SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.UITAP);
        Invoke("ShowMoreGames", 0.3f);
    }

    void ShowMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    public void OnClickPrivacyPolicy()
    {
        SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.UITAP);
        // Unlike More, this opens the page immediately, with no delay after the tap.
        Application.OpenURL("http://studio.example/privacy-policy.html");
    }
}
