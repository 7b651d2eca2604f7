using UnityEngine;
using PreviewLabs;

/// <summary>
/// Music and sound effects by clip name (MusicName). It lives through every scene, so it also saves
/// the preferences when the program quits.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioClip[] clips;
    private AudioSource bgm;
    private AudioSource effect;

    #region UnityMethod
    private void Awake()
    {
        // The garage is entered again after each race; the first manager is kept.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        bgm = gameObject.AddComponent<AudioSource>();
        effect = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Writes what the setters have kept in memory only, such as a map unlocked after the last coin
    /// change.
    /// </summary>
    private void OnApplicationQuit()
    {
        PlayerPrefs.Flush();
    }
    #endregion

    #region Method
    private AudioClip GetClip(string clipName)
    {
        foreach (AudioClip clip in clips)
        {
            if (clip.name == clipName) return clip;
        }
        return null;
    }

    /// <summary>
    /// Each scene's music: BGM0 in the garage, BGM1 in a race.
    /// </summary>
    public void PlayBGM(string clipName)
    {
        bgm.clip = GetClip(clipName);
        bgm.Play();
    }

    public void StopBGM()
    {
        bgm.Stop();
    }

    public void PlayAudio(string clipName)
    {
        effect.clip = GetClip(clipName);
        effect.Play();
    }
    #endregion
}
