using UnityEngine;

/// <summary>
/// Spray target. It counts once per enable toward Level4.
/// </summary>
public class SprayAction : MonoBehaviour 
{
    private bool isSprayed;
    private void OnEnable()
    {
        // Rearmed each time it is enabled so a replay can count again.
        isSprayed = false;
    }

    // Use this for initialization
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
        if (other.CompareTag("Player") && isSprayed == false)
        {
            isSprayed = true;
            // Throws if Level4 is not active.
            FindObjectOfType<Level4>().OnUpdateProgress();
        }
    }
}
