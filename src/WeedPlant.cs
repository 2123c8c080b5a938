using UnityEngine;

/// <summary>
/// Plant spawned into a patch. pickingPoint is turned on in Level3.
/// </summary>
public class WeedPlant : MonoBehaviour {

    public GameObject pickingPoint;

    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
