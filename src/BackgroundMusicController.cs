using UnityEngine;

/// <summary>
/// Singleton player for the background music; it survives scene loads so the music keeps looping
/// across them.
/// </summary>
public class BackgroundMusicController : MonoBehaviour {

	private static BackgroundMusicController instance;
	private AudioSource audioSrc;

    /// <summary>
    /// Lazily resolves the instance: first any existing component in the scene, otherwise a new
    /// "BackgroundMusicController" object, so callers never get null.
    /// </summary>
    public static BackgroundMusicController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(BackgroundMusicController)) as BackgroundMusicController;

                if (instance == null)
                {
                    instance = new GameObject("BackgroundMusicController").AddComponent<BackgroundMusicController>();
                }
            }
            return instance;
        }
    }

	void Awake ()
	{
        // The first instance to wake, or the one Instance already found, keeps the role; any later
        // copy destroys itself.
        if (instance == null || instance == this)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }

        audioSrc = gameObject.AddComponent<AudioSource>();
        audioSrc.loop = true;
        CheckBGMusicState();
	}

    /// <summary>
    /// Maps the saved music state to volume: 0.5 when on, 0 when off. Call again after the
    /// preference changes.
    /// </summary>
    public void CheckBGMusicState()
    {
        if (PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn)
        {
            audioSrc.volume = 0.5f;
        }
        else
        {
            audioSrc.volume = 0.0f;
        }
    }

}
