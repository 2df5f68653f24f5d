/*
 * Keeps the background music, sound effect and review settings in a lazily created singleton
 * backed by PlayerPrefs. The first access to Instance loads all three, writing a default for any
 * missing key. The toggle methods flip a setting, save it at once, and for the audio settings tell
 * the matching controller to reapply it.
 */
using UnityEngine;


public class PlayerPrefsController{


    #region Constants

    #region PlayerPrefs Keys
    /// <summary>
    /// The keys are fixed strings, so renaming one makes existing saved values unreachable.
    /// </summary>
    private const string Game_BGMusicState = "13797_Game_BGMusicState";
    private const string Game_SoundEffectState = "13797_Game_SoundEffectState";
    private const string Game_ReviewState = "13797_Game_ReviewState";
    #endregion
    #endregion

    // Variable to hold the state of the AudioState
    public AudioState bgMusicState;

    // Variable to hold the state of the AudioState
    public AudioState soundEffectState;

    // Variable to hold the state of the ReviewState
    public ReviewState reviewState;

    private static PlayerPrefsController instance;
    /// <summary>
    /// This is a plain C# object rather than a component, so it lives for the whole run once
    /// created.
    /// </summary>
    public static PlayerPrefsController Instance {
        get {
            if (instance == null) {
                instance = new PlayerPrefsController();
                instance.GetAllPrefs();
            }
            return instance;
        }
    }

    /// <summary>
    /// Missing keys default to music and effects on and review off. The stored int is cast straight
    /// back to the enum.
    /// </summary>
    private void GetAllPrefs() {
        // Changing BG Music
        if (PlayerPrefs.HasKey(Game_BGMusicState)) {
            bgMusicState = (AudioState)PlayerPrefs.GetInt(Game_BGMusicState);
        } else {
            bgMusicState = AudioState.turnOn;
            PlayerPrefs.SetInt(Game_BGMusicState, (int)bgMusicState);
        }

        // Changing Sound Effects On / Off
        if (PlayerPrefs.HasKey(Game_SoundEffectState)) {
            soundEffectState = (AudioState)PlayerPrefs.GetInt(Game_SoundEffectState);
        } else {
            soundEffectState = AudioState.turnOn;
            PlayerPrefs.SetInt(Game_SoundEffectState, (int)soundEffectState);
        }

        // Review state
        if (PlayerPrefs.HasKey(Game_ReviewState)) {
            reviewState = (ReviewState)PlayerPrefs.GetInt(Game_ReviewState);
        } else {
            reviewState = ReviewState.Off;
            PlayerPrefs.SetInt(Game_ReviewState, (int)reviewState);
        }
        
    }

    /// <summary>
    /// The new state is saved before BackgroundMusicController is told to recheck it.
    /// </summary>
    public void ChangeBgMusicState() {
        if (bgMusicState == AudioState.turnOn) {
            bgMusicState = AudioState.turnOff;
        } else {
            bgMusicState = AudioState.turnOn;
        }
        PlayerPrefs.SetInt(Game_BGMusicState, (int)bgMusicState);
        BackgroundMusicController.Instance.CheckBGMusicState();
    }

    public void ChangeSoundEffectState() {
        if (soundEffectState == AudioState.turnOn) {
            soundEffectState = AudioState.turnOff;
        } else {
            soundEffectState = AudioState.turnOn;
        }
        Debug.Log(soundEffectState);
        PlayerPrefs.SetInt(Game_SoundEffectState, (int)soundEffectState);
        EffectMusicController.Instance.CheckSoundEffectState();
    }

    public void ChangeReviewState() {
        // This only moves from Off to On; once the review state is On, calling this changes
        // nothing.
        if (reviewState == ReviewState.Off) {
            reviewState = ReviewState.On;
            PlayerPrefs.SetInt(Game_ReviewState, (int)reviewState);
        }
    }

}
