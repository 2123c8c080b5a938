using UnityEngine;

/// <summary>
/// Picking point trigger: starts the farmer's planting animation, then reports progress 8 s later.
/// </summary>
public class PickingAction : MonoBehaviour 
{
    //  Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    //  Physics events
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") == true)
        {
            // Bound to Level3, and throws if no active Level3 exists.
            FindObjectOfType<Level3>().farmer.GetComponent<FarmerController>().farmerAnimator.SetFarmerState(ANIMSTATES.PLANTING);
            // Hiding the point stops further triggers. Invoke still runs on an inactive object.
            gameObject.SetActive(false);
            // The delay should match the animation; progress arrives after 8 s.
            Invoke("UpdateProgress", 8.0f);
        }
    }

    void UpdateProgress()
    {
        FindObjectOfType<Level3>().OnUpdateProgress();
    }
}
