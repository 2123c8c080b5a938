/*
 * Tracks ploughing progress: PloughPatch calls OnUpdateProgress once per newly touched patch, and
 * the value goes to the gameplay UI as a whole percent. At 100 the level ends once: the HUD camera
 * is shown, the farmer is hidden, an interstitial is queued after 1 second and the level-complete
 * UI after 1.5. OnEnable restores the farmer pose captured in Awake and zeroes progress, so a
 * replay starts fresh.
 */
using UnityEngine;

public class Level1 : MonoBehaviour
{
    public GameObject farmer;

    bool isLevelCompleted;
    float currentProgress = 0f;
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
        // Awake runs before the first OnEnable, so the pose is captured before OnEnable first
        // restores it.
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
        // On level 0 each patch adds 1, so 100 patches finish the level; on any other level each
        // adds 0.5, so 200 are needed, and the (int) cast shows 0.5 as 0.
        if (GameManager.getInstance.currentLevel == 0)
        {
            currentProgress += 1f;
        }
        else
        {
            currentProgress += 0.5f;
        }

        UIManager.getInstance.gamePlayUIHandler.UpdateProgress((int)currentProgress);

        if (currentProgress >= 100f)
        {
            currentProgress = 100f;
            UIManager.getInstance.gamePlayUIHandler.UpdateProgress((int)currentProgress);

            // Calls that arrive after 100 is reached still clamp and refresh the label, but they
            // do not complete the level again.
            if (isLevelCompleted == false)
            {
                GameManager.getInstance.ShowHUDCamera(true);
                GameManager.getInstance.isLevelCompleted = true;
                farmer.SetActive(false);
                isLevelCompleted = true;

                // Invoke looks the method up by name, so renaming ShowAd breaks this call
                // silently.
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
