using UnityEngine;

/// <summary>
/// Turns this object to face the main camera every frame.
/// </summary>
public class LookAtCamera : MonoBehaviour
{
    Camera mainCamera;
    // Use this for initialization
    void Awake()
    {
        // Cached once. A camera tagged main later is never picked up.
        mainCamera = Camera.main;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Skips the turn when no main camera existed at Awake.
        if (mainCamera)
        {
            transform.LookAt(mainCamera.transform);
        }
    }
}
