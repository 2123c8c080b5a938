using UnityEngine;

/// <summary>
/// Shown after a win. Enabling it advances currentLevel and saves the unlock.
/// </summary>
public class LevelCompleteUI : MonoBehaviour {

	// Use this for initialization
    void OnEnable()
    {
        GameManager.getInstance.ShowHUDCamera(true);

        //  Update Levels
        GameManager.getInstance.currentLevel++;

        // Past 9 it wraps to 0 without saving, so the stored value stays at 9.
        if (GameManager.getInstance.currentLevel > 9)
        {
            GameManager.getInstance.currentLevel = 0;
        }
        else if (GameManager.getInstance.currentLevel > PlayerPrefs.GetInt("currentlevel", 0))
        {
            // The saved index is the highest unlocked level and is read by UILevel and
            // StartCurrentLevel.
            PlayerPrefs.SetInt("currentlevel", GameManager.getInstance.currentLevel);
            PlayerPrefs.Save();
        }
    }
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnClickHome()
    {
        SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.UITAP);
        UIManager.getInstance.ShowUIWithDelay(UI.SELECTION, 0.3f);
    }

    public void OnClickRestart()
    {
        SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.UITAP);

        // Undoes the increment and the wrap from OnEnable.
        int restartLevel = GameManager.getInstance.currentLevel - 1;
        if (restartLevel < 0)
        {
            restartLevel = 9;
        }
        GameManager.getInstance.StartLevel(restartLevel);
    }

    public void OnClickContinue()
    {
        SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.UITAP);
        GameManager.getInstance.StartLevel(GameManager.getInstance.currentLevel);
    }
}
