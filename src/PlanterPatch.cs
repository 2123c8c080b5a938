using UnityEngine;

/// <summary>
/// A single plot. Owns its plant and reports planting to Level2.
/// </summary>
public class PlanterPatch : MonoBehaviour {

    public bool hasPlant;
    public WeedPlant plant;

    Transform plantPoint;
    // Use this for initialization
    void Awake () {

        // The first child marks where the plant is spawned.
        plantPoint = transform.GetChild(0);

        // A plant may be assigned in the inspector; otherwise one is created on level index 1 or
        // 2. On any other level plant stays null and the next line throws.
        if (plant == null)
        {
            if (GameManager.getInstance.currentLevel == 1)
            {
                plant = FindObjectOfType<Level2>().farmer.GetComponent<FarmerController>().CreateAWeedPlant(plantPoint.position);
            }

            else if (GameManager.getInstance.currentLevel == 2)
            {
                plant = FindObjectOfType<Level3>().farmer.GetComponent<FarmerController>().CreateAWeedPlant(plantPoint.position);
            }
        }
        // Parenting keeps the plant enabled and disabled along with its patch.
        plant.transform.parent = transform;
    }

    void OnEnable()
    {
        // On the planting levels patches start empty until the farmer steps on them, and a replay
        // can count them again.
        if (GameManager.getInstance.currentLevel == 1 || GameManager.getInstance.currentLevel == 6)
        {
            hasPlant = false;
            plant.gameObject.SetActive(false);
        }
    }

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && hasPlant == false)
        {
            // Counts only on level index 1 or 6, and each patch counts once because of hasPlant.
            if (GameManager.getInstance.currentLevel == 1 || GameManager.getInstance.currentLevel == 6)
            {
                hasPlant = true;
                plant.gameObject.SetActive(true);
                FindObjectOfType<Level2>().OnUpdateProgress();
            }
        }
    }
}
