using UnityEngine;

/// <summary>
/// Singleton audio player for one-shot effects; it survives scene loads so effects keep playing
/// across them.
/// </summary>
public class EffectMusicController : MonoBehaviour {

	private static EffectMusicController instance;
	private AudioSource audioSrc;
	private AudioClip buttonAudioClip;

    private GameObject cameraTemp;

    /// <summary>
    /// Lazily resolves the instance: first any existing component in the scene, otherwise a new
    /// "AudioController" object, so callers never get null.
    /// </summary>
    public static EffectMusicController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(EffectMusicController)) as EffectMusicController;

                if (instance == null)
                {
                    instance = new GameObject("AudioController").AddComponent<EffectMusicController>();
                    
                }
            }
            return instance;
        }
    }
	
	void Awake () 
	{
        cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");

        // The first instance to wake, or the one Instance already found, keeps the role and loads
        // the click clip; any later copy destroys itself before Setup runs.
        if (instance == null || instance == this)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            buttonAudioClip = (AudioClip)Resources.Load("button_click");

        }
        else if(instance != this)
        {
            Destroy(gameObject);
            return; //DontDestroyOnLoad takes awhile, we don't want this soundEffect to exists
        }

        Setup();
	}

    void Setup()
    {
        if(audioSrc == null)
        {
            audioSrc = gameObject.GetComponent<AudioSource>();

        }
        // The volume is only synced from saved preferences when the AudioSource is first added
        // here; an existing AudioSource keeps its own volume.
        if (audioSrc == null)
        {
            audioSrc = gameObject.AddComponent<AudioSource>();
            audioSrc.playOnAwake = false;

            CheckSoundEffectState();

        }
    }

	public void Play(AudioClip clip)
	{
        //this is nessecary to hear sound inside the UI
        if (camera == null)
        {
            cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
        }
        //else, seats the position of the EffectMusicController to the camera
        gameObject.transform.position = cameraTemp.transform.position;

        audioSrc.PlayOneShot(clip);

	}
	
	public void Stop()
	{
		audioSrc.Stop();
	}

	public void PlayButtonAudio()
	{
        //this is nessecary to hear sound inside the UI
        if (camera == null)
        {
            cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
        }
        //else, seats the position of the EffectMusicController to the camera
        gameObject.transform.position = cameraTemp.transform.position;
        audioSrc.PlayOneShot(buttonAudioClip);
	}

    /// <summary>
    /// Maps the saved effect state to volume: 0.5 when on, 0 when off. Call again after the
    /// preference changes.
    /// </summary>
    public void CheckSoundEffectState()
    {
        if (PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn)
        {
            audioSrc.volume = 0.5f;

        }
        else
        {
            audioSrc.volume = 0.0f;

        }
    }

}
