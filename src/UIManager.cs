/*
 * Switches between the four top-level screens. ShowUI hides all four and then shows the requested
 * one, and it plays the success sound for the level-complete screen. ShowUIWithDelay stores the
 * target and invokes ShowUI after the delay.
 */
using UnityEngine;

public enum UI
{
    TITLE,
    SELECTION,
    GAMEPLAY,
    LEVELCOMPLETE
}

public class UIManager : MonoBehaviour {

    private static UIManager _instance = null;

    //  UI Section
    public DialogController dialogController;
    public GamePlayUI gamePlayUIHandler;
    public GameObject titleUI;
    public GameObject selectionUI;
    public GameObject gameplayUI;
    public GameObject levelCompleteUI;

    /// <summary>
    /// Holds only one pending target: a second ShowUIWithDelay before the first fires overwrites
    /// it, so both timers show the later screen.
    /// </summary>
    private UI selectedUI;

	// Use this for initialization
	void Awake () {
        _instance = this;
	}

    // Getter for UI Manager
    public static UIManager getInstance
    {
        get
        {
            return _instance;
        }
    }

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () {
	}

    //  Switch UI
    public void ShowUI(UI uitype)
    {
        // Hiding everything first leaves exactly one screen active; an undefined UI value leaves
        // none shown.
        titleUI.SetActive(false);
        selectionUI.SetActive(false);
        gameplayUI.SetActive(false);
        levelCompleteUI.SetActive(false);

        switch (uitype)
        {
            case UI.TITLE:
                titleUI.SetActive(true);
                break;
            case UI.SELECTION:
                selectionUI.SetActive(true);
                break;
            case UI.GAMEPLAY:
                gameplayUI.SetActive(true);
                break;
            case UI.LEVELCOMPLETE:
                // The success sound plays at the moment the screen appears, so it follows the
                // delay that was passed in.
                SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.SUCCESS);
                levelCompleteUI.SetActive(true);
                break;
        }
    }

    public void ShowUIWithDelay(UI ui, float delay)
    {
        selectedUI = ui;
        // Invoke calls by name, so ShowUIAfterDelay must keep its name.
        Invoke("ShowUIAfterDelay", delay);
    }

    void ShowUIAfterDelay()
    {
        ShowUI(selectedUI);
    }
}
