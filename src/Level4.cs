/*
 * Tracks spraying progress: SprayAction calls OnUpdateProgress once per sprayed target, adding 5
 * each time, so twenty sprays reach 100. At 100 the level completes once: the HUD camera is shown,
 * the farmer is hidden, an interstitial is queued after 1 second and the level-complete UI after
 * 1.5. Enabling restores the farmer pose captured in Awake and, one second later, hides the plants
 * beyond the first 19 patches.
 */
using UnityEngine;

public class Level4 : MonoBehaviour {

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

        Invoke("DisablePlants", 1f);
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
        // Adds 5 on every level: after 19 calls the value is 95, and the twentieth call reaches
        // 100.
        currentProgress += 5f;

        UIManager.getInstance.gamePlayUIHandler.UpdateProgress((int)currentProgress);

        if (currentProgress >= 100f)
        {
            currentProgress = 100f;
            UIManager.getInstance.gamePlayUIHandler.UpdateProgress((int)currentProgress);

            // The flag stops further sprays from repeating completion, the ad or the UI switch.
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

    void DisablePlants()
    {
        PlanterPatch[] plants = FindObjectsOfType<PlanterPatch>();
        // Decrementing before the test skips the first 19 patches returned and hides the plant on
        // the 20th and every one after; with 30 patches, 11 plants are hidden.
        int count = 20;
        foreach (PlanterPatch p in plants)
        {
            count--;
            if (count > 0)
            {
                continue;
            } 
            p.plant.gameObject.SetActive(false);
        }
    }
}
