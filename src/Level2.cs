/*
 * Tracks planting progress: PlanterPatch calls OnUpdateProgress when the player plants an empty
 * patch on level 1 or 6. Each call raises progress and shows it as a whole percent. At 100 the
 * level ends once: the HUD camera is shown, the farmer is hidden, an interstitial is queued after
 * 1 second and the level-complete UI after 1.5. OnEnable restores the farmer pose captured in
 * Awake and resets progress.
 */
using UnityEngine;

public class Level2 : MonoBehaviour {

    public GameObject farmer;

    private bool isLevelCompleted;
    private float currentProgress = 0;
    Vector3 initialPosition;
    Quaternion initialRotation;
    // Use this for initialization
    void OnEnable()
    {
        farmer.SetActive(true);
        isLevelCompleted = false;
        currentProgress = 0f;
        UIManager.getInstance.gamePlayUIHandler.UpdateProgress((int)currentProgress);
        UIManager.getInstance.gamePlayUIHandler.gameplayActionsPanel.SetActive(false);
        farmer.transform.position = initialPosition;
        farmer.transform.rotation = initialRotation;
    }
    // Use this for initialization
    void Awake ()
    {
        initialPosition = farmer.transform.position;
        initialRotation = farmer.transform.rotation;
    }
	
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void OnUpdateProgress()
    {
        // On level 1 each planting adds 1, so 100 plantings are needed; on any other level, such
        // as 6, each adds 0.5, so 200 are needed.
        if (GameManager.getInstance.currentLevel == 1)
        {
            currentProgress += 1f;
        }
        else
        {
            currentProgress += 0.5f;
        }

        UIManager.getInstance.gamePlayUIHandler.UpdateProgress((int)currentProgress);

        // The value is clamped so the label reads 100% and never more.
        if (currentProgress >= 100f)
        {
            currentProgress = 100f;
            UIManager.getInstance.gamePlayUIHandler.UpdateProgress((int)currentProgress);

            // The local flag makes completion, the ad and the level-complete UI fire once per
            // enable.
            if (isLevelCompleted == false)
            {
                GameManager.getInstance.ShowHUDCamera(true);
                GameManager.getInstance.isLevelCompleted = true;
                farmer.SetActive(false);
                isLevelCompleted = true;

                // Invoke uses the method name as a string; the ad is shown at 1 second, before the
                // UI switch at 1.5.
                Invoke("ShowAd", 1.0f);
                UIManager.getInstance.ShowUIWithDelay(UI.LEVELCOMPLETE, 1.5f);
            }
        }
    }

    void ShowAd()
    {
        AdsManager.getInstance.ShowGameOverInterstitial();
    }
}
