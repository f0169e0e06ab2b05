using UnityEngine;

/// <summary>
/// Plays the named sound effects and the background music, both silent while sound is off.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioClip[] clips;
    public AudioClip bgm;
    AudioSource effects;
    AudioSource music;

    void Awake()
    {
        Instance = this;
        effects = gameObject.AddComponent<AudioSource>();
        music = gameObject.AddComponent<AudioSource>();
        music.clip = bgm;
        music.loop = true;
    }

    void Start()
    {
        PlayBGM();
    }

    public void PlayAudio(string clipName)
    {
        if (SetManager.Instance.SoundMute)
            return;
        foreach (AudioClip clip in clips)
        {
            if (clip.name == clipName)
                effects.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// Starts the music, or stops it while sound is off.
    /// </summary>
    public void PlayBGM()
    {
        if (SetManager.Instance.SoundMute)
            music.Stop();
        else if (!music.isPlaying)
            music.Play();
    }
}
