/*
 * Starts levels and owns the single game manager instance. A level starts by activating one entry
 * of the levels array after deactivating all of them, and its index goes to the dialog controller
 * as the current sequence. Starting a level hides the HUD camera and switches the UI to gameplay
 * after 0.3 seconds. The level scripts turn the HUD camera back on when a level completes. When a
 * dialog is dismissed, the gameplay actions panel is shown again; each level hides that panel when
 * it is enabled.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so getInstance returns null to any caller that runs before this object has
    /// woken.
    /// </summary>
    private static GameManager _instance = null;
    public bool isLevelCompleted;
    public GameObject HUDCamera;

	// Use this for initialization
	void Awake () {
        _instance = this;

        // The HUD camera starts on and stays on until a level begins.
        ShowHUDCamera(true);
    }

    //  Event Subscribe and unsubscribe
    private void OnEnable()
    {
        DialogController.OnDismissDialogMessage += OnDismissDialog;
    }

    private void OnDisable()
    {
        DialogController.OnDismissDialogMessage -= OnDismissDialog;
    }

    // Getter for Game Manager
    public static GameManager getInstance
    {
        get
        {
            return _instance;
        }
    }
	// Use this for initialization
	void Start () {
	}
    public GameObject[] levels;
    public int currentLevel;
	// Update is called once per frame
	void Update ()
    {
        
	}

    //  Game Start
    public void StartCurrentLevel()
    {
        isLevelCompleted = false;
        ShowHUDCamera(false);
        UIManager.getInstance.ShowUIWithDelay(UI.GAMEPLAY, 0.3f);

        // Deactivating every level first means re-activating the same one fires its OnEnable
        // again, which resets the farmer and progress for a replay.
        ResetAllLevels();

        // Resumes from the saved level, 0 when nothing is saved; the value must be a valid index
        // into levels.
        currentLevel = PlayerPrefs.GetInt("currentlevel", 0);
        UIManager.getInstance.dialogController.currentSequence = currentLevel;

        levels[currentLevel].SetActive(true);
        
        UIManager.getInstance.dialogController.gameObject.SetActive(true);
    }

    public void StartLevel(int lIndex)
    {
        isLevelCompleted = false;
        ShowHUDCamera(false);

        UIManager.getInstance.dialogController.currentSequence = lIndex;

        UIManager.getInstance.ShowUIWithDelay(UI.GAMEPLAY, 0.3f);

        ResetAllLevels();
        // The dialog sequence was already set from lIndex above, so both stay in step with this
        // index.
        currentLevel = lIndex;

        levels[currentLevel].SetActive(true);
        

        UIManager.getInstance.dialogController.gameObject.SetActive(true);
    }

    //  Reset all levels
    private void ResetAllLevels()
    {
        foreach (GameObject l in levels)
        {
            l.SetActive(false);
        }
    }


    //  Show HUD camera
    public void ShowHUDCamera(bool show)
    {
        HUDCamera.SetActive(show);
    }

    //  Delegate Callbacks
    /*
     * Callback handler on dismiss dialog
    */
    private void OnDismissDialog(DIALOGSTEPS step)
    {
        // Re-shows the actions panel that each level's OnEnable hid, once the dialog is out of the
        // way.
        UIManager.getInstance.gamePlayUIHandler.gameplayActionsPanel.SetActive(true);
    }
}
