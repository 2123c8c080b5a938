using UnityEngine;

/// <summary>
/// Level select screen. Back returns to the title.
/// </summary>
public class SelectionUI : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnClickBack()
    {
        SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.UITAP);
        // The 0.3 s delay leaves time for the tap sound before the switch.
        UIManager.getInstance.ShowUIWithDelay(UI.TITLE, 0.3f);
    }
}
