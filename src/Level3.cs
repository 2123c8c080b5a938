/*
 * Tracks picking progress: PickingAction calls OnUpdateProgress 8 seconds after the player reaches
 * a picking point. At 100 the level ends once, with the HUD camera shown, the farmer hidden, an
 * interstitial after 1 second and the level-complete UI after 1.5. Enabling the level also
 * restores the farmer pose captured in Awake, zeroes progress and, one second later, prepares the
 * plant patches through DisablePlants.
 */
using UnityEngine;

public class Level3 : MonoBehaviour {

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

        // DisablePlants runs one second after enabling and is invoked by name.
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
        // On level 2 each pick adds 10, so ten picks finish the level; on any other level each
        // adds 5, so twenty are needed.
        if (GameManager.getInstance.currentLevel == 2)
        {
            currentProgress += 10f;
        }
        else
        {
            currentProgress += 5f;
        }

        UIManager.getInstance.gamePlayUIHandler.UpdateProgress((int)currentProgress);

        if (currentProgress >= 100f)
        {
            currentProgress = 100f;
            UIManager.getInstance.gamePlayUIHandler.UpdateProgress((int)currentProgress);

            // Later calls after 100 only refresh the label; they do not complete the level again.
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
        // Works on every active PlanterPatch, in the order FindObjectsOfType returns them.
        PlanterPatch[] plants = FindObjectsOfType<PlanterPatch>();
        // count is decremented before the test, so the first 19 patches get their picking point
        // shown and every later patch has its plant hidden; with 25 patches, 19 are pickable and 6
        // are hidden.
        int count = 20;
        foreach (PlanterPatch p in plants)
        {
            count--;
            if (count > 0)
            {
                p.plant.pickingPoint.SetActive(true);
            }
            else
            {
                p.plant.gameObject.SetActive(false); 
            }
        }
    }
}
