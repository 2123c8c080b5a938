using UnityEngine;

public enum SOUNDCLIP
{
    UITAP,
    SUCCESS
}

/// <summary>
/// The required AudioSource plays the music; one-shot effects use ASPool.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundsManager : MonoBehaviour 
{
    private static SoundsManager _instance = null;

    [System.Serializable]
    public class SoundClip
    {
        public SOUNDCLIP type;
        public AudioClip clip;

       
    }

    /// <summary>
    /// Looked up by type, and the first matching entry wins.
    /// </summary>
    public SoundClip[] soundClips;
    public AudioSource[] ASPool;
    AudioSource musicAS;

	// Use this for initialization
	void Awake () 
    {
        //  Global Variables
        _instance = this;

        musicAS = GetComponent<AudioSource>();
	}

	// Use this for initialization
	void Start ()
    {
        // The choice SettingsUI saved, on when nothing is saved.
        ToggleMusic(PlayerPrefs.GetInt("music", 1) == 1);
	}

    //  Getter for Sounds Manager
    public static SoundsManager getInstance
    {
        get
        {
            return _instance;
        }
    }
	
    //  Toggle Music
    public void ToggleMusic(bool state)
    {
        // Pause keeps the playback position, so turning music back on resumes from there.
        if (state)
        {
            musicAS.Play();
        }
        else
        {
            musicAS.Pause();
        }
    }

	// Play a sound clip on a free audio source
	public void PlayAudioClip(SOUNDCLIP clip) 
    {
        // Stays null when no entry matches the requested type.
        AudioClip playClip = null;

        foreach (SoundClip s in soundClips)
        {
            if (s.type == clip)
            {
                playClip = s.clip;
                break;
            }
        }

        // Uses the first idle source. When every source is busy, the sound is dropped.
        foreach (AudioSource a in ASPool)
        {
            if (!a.isPlaying)
            {
                a.PlayOneShot(playClip);
                break;
            }
        }
	}
}
