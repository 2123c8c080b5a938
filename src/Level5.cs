/*
 * Level script with the same lifecycle as the other levels. OnEnable zeroes progress, hides the
 * actions panel and restores the farmer to the pose captured in Awake. Each OnUpdateProgress adds
 * 5, so twenty calls reach 100 and trigger a one-time completion: HUD camera on, farmer hidden,
 * interstitial after 1 second, level-complete UI after 1.5.
 */
using UnityEngine;

/// <summary>
/// The fifth level script. None of the game's scripts call its OnUpdateProgress.
/// </summary>
public class Level5 : MonoBehaviour {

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
    void Awake()
    {
        initialPosition = farmer.transform.position;
        initialRotation = farmer.transform.rotation;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnUpdateProgress()
    {
        // Every call adds 5; the (int) cast loses nothing because the steps are whole numbers.
        currentProgress += 5f;

        UIManager.getInstance.gamePlayUIHandler.UpdateProgress((int)currentProgress);

        if (currentProgress >= 100f)
        {
            // The value is clamped so that extra calls cannot push the label past 100%.
            currentProgress = 100f;
            UIManager.getInstance.gamePlayUIHandler.UpdateProgress((int)currentProgress);

            // Reset only in OnEnable, so a level completes at most once per activation.
            if (isLevelCompleted == false)
            {
                GameManager.getInstance.ShowHUDCamera(true);
                GameManager.getInstance.isLevelCompleted = true;
                farmer.SetActive(false);
                isLevelCompleted = true;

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
