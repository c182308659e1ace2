using UnityEngine;

/// <summary>
/// Plays the game's sound effects. The loop sound is started by name and is not restarted while it
/// is already playing.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioController : MonoBehaviour
{
    public static AudioController Instance;

    public AudioClip[] sounds;

    private AudioSource loopSource;

    void Awake()
    {
        Instance = this;
        loopSource = GetComponent<AudioSource> ();
    }

    /// <summary>
    /// Called on every frame while the scanner is held, so a clip that is already playing goes on.
    /// </summary>
    public void PlayLoopSound(string name)
    {
        if (loopSource.isPlaying && loopSource.clip.name == name)
        {
            return;
        }

        foreach (AudioClip clip in sounds)
        {
            if (clip.name == name)
            {
                loopSource.clip = clip;
                loopSource.loop = true;
                loopSource.Play ();
            }
        }
    }

    public void StopLoopSound()
    {
        loopSource.Stop ();
    }

    public void MuteSounds(bool mute)
    {
        loopSource.mute = mute;
    }
}
