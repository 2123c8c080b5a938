/*
 * Marks a ploughable tile: the renderer is hidden on enable and shown the first time the player
 * enters the trigger, and that shown-renderer state keeps each tile from counting twice.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class PloughPatch : MonoBehaviour {

    Level1 myLevel;

    void Awake()
    {
        // FindObjectOfType returns only an active Level1, so that level must be active when this
        // patch wakes.
        myLevel = FindObjectOfType<Level1>();
    }
    void OnEnable()
    {
        GetComponent<Renderer>().enabled = false;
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
        if(other.CompareTag("Player") == true)
        {
            // The renderer's enabled flag records whether the tile has been ploughed; OnEnable
            // clears it for a replay.
            if (GetComponent<Renderer>().enabled == false)
            {
                GetComponent<Renderer>().enabled = true;
                myLevel.OnUpdateProgress();
            }
        }
    }
}
