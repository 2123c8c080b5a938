using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's opening dialog. GameManager sets currentSequence to the level index before it
/// enables the dialog; dismissing it tells subscribers which step was read.
/// </summary>
public class DialogController : MonoBehaviour {

    public delegate void DismissDialogMessage(DIALOGSTEPS step);
    public static event DismissDialogMessage OnDismissDialogMessage;

    public int currentSequence;
    public Text message;

    /// <summary>
    /// One message a level, indexed by currentSequence.
    /// </summary>
    public string[] messages;

	// Use this for initialization
    void OnEnable()
    {
        message.text = messages[currentSequence];
    }

    //  Button Action
    public void OnClickDismiss()
    {
        SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.UITAP);
        gameObject.SetActive(false);

        if (OnDismissDialogMessage != null)
        {
            OnDismissDialogMessage((DIALOGSTEPS)currentSequence);
        }
    }
}
