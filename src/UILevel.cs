/*
 * Level-select button. When enabled, it compares its one-based levelIndex with the saved
 * "currentlevel" to decide between locked and unlocked. Unlocked buttons show three stars lit from
 * the saved star count; locked ones show the cover. Tapping always plays the tap sound and
 * animation, and it starts the zero-based level after 0.3 seconds only when the level is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevel : MonoBehaviour {

    /// <summary>
    /// One-based: the button with levelIndex 1 starts level 0 and reads the key "level0".
    /// </summary>
    public int levelIndex;
    public Image star1, star2, star3;
    public GameObject lockedCover;

    public Sprite starEnabled, starDisabled;
    Animator animator;

	// Use this for initialization
	void Awake () {

        animator = GetComponent<Animator>();
    }

    void OnEnable()
    {
        //  Saved progress
        int currentLevel = PlayerPrefs.GetInt("currentlevel", 0);
        // Stars are read for this button's own zero-based level.
        string levelKey = "level" + (levelIndex - 1);
        int stars = PlayerPrefs.GetInt(levelKey, 0);

        // Unlocked when the zero-based level is at or below the saved level; with 2 saved, the
        // buttons with levelIndex 1 to 3 are open.
        int checkLevel = levelIndex - 1;

        if (checkLevel <= currentLevel)
        {
            star1.gameObject.SetActive(true);
            star2.gameObject.SetActive(true);
            star3.gameObject.SetActive(true);
            lockedCover.SetActive(false);

            // The star count sets the sprites: 0 lights none, 1 lights one, 2 lights two.
            if (stars == 0)
            {
                star1.sprite = starDisabled;
                star2.sprite = starDisabled;
                star3.sprite = starDisabled;
            }
            else if (stars == 1)
            {
                star1.sprite = starEnabled;
                star2.sprite = starDisabled;
                star3.sprite = starDisabled;
            }
            else if (stars == 2)
            {
                star1.sprite = starEnabled;
                star2.sprite = starEnabled;
                star3.sprite = starDisabled;
            }
            else
            {
                // Any other count, 3 or more or a negative value, lights all three.
                star1.sprite = starEnabled;
                star2.sprite = starEnabled;
                star3.sprite = starEnabled;
            }
        }
        else
        {
            star1.gameObject.SetActive(false);
            star2.gameObject.SetActive(false);
            star3.gameObject.SetActive(false);
            lockedCover.SetActive(true);
        }
    }
	
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () {
	}

    //  Button Action
    public void OnSelectLevel()
    {
        SoundsManager.getInstance.PlayAudioClip(SOUNDCLIP.UITAP);
        // The tap animation plays even on a locked button; only the start of the level is gated.
        animator.Play("Btn_tap");

        int currentLevel = PlayerPrefs.GetInt("currentlevel", 0);
        int checkLevel = levelIndex - 1;

        if (checkLevel <= currentLevel)
        {
            // The saved level is read again here, so an unlock saved after OnEnable is honoured.
            Invoke("StartLevel", 0.3f);
        }
    }

    void StartLevel()
    {
        // Converts back to the zero-based index that GameManager.StartLevel expects.
        GameManager.getInstance.StartLevel(levelIndex - 1);
    }
}
