using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gameplay HUD: a progress percentage and the panel of action buttons.
/// </summary>
public class GamePlayUI : MonoBehaviour {

    public Text progress;
    public GameObject gameplayActionsPanel;

	// Use this for initialization
    void OnEnable()
    {
        // Each time the HUD opens it shows 0% and hides the actions until a dialog is dismissed.
        UpdateProgress(0);
        gameplayActionsPanel.SetActive(false);
    }
	// Use this for initialization
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    //  Update progress text
    public void UpdateProgress(int prog)
    {
        // The caller supplies a truncated int, so 99.5 shows as "99%".
        progress.text = prog + "%";
    }
}
