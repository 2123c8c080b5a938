/*
 * Settings popup: saves the music choice as "music" 1 or 0 and applies it at once; Done plays a
 * tap and then hides the popup.
 */
using UnityEngine;

public class SettingsUI : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnEnableSound()
    {
        PlayerPrefs.SetInt("music", 1);
        // Saving right away keeps the choice even if the app exits, and SoundsManager reads it
        // again at the next start.
        PlayerPrefs.Save();
        SoundsManager.getInstance.ToggleMusic(true);
    }

    public void OnDisableSound()
    {
        PlayerPrefs.SetInt("music", 0);
        PlayerPrefs.Save();
        SoundsManager.getInstance.ToggleMusic(false);
    }

    public void OnDone()
    {
        SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.UITAP);

        // The 0.3-second delay lets the tap sound start before the popup disappears; the method is
        // invoked by name.
        Invoke("DismissThisView", 0.3f);
    }

    void DismissThisView()
    {
        gameObject.SetActive(false);
    }
}
