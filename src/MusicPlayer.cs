/*
 * Plays a playlist on the attached AudioSource and starts another clip whenever the current one
 * has stopped. With dontDestroy set, the first instance survives scene loads and any later
 * instance destroys itself. The mode chooses between playing the list in order, wrapping at the
 * end, and picking clips at random. An empty playlist turns playback off entirely.
 */
using UnityEngine;

public enum MusicPlayerMode
{
    RandomPlay,
    NormalPlay
}

[RequireComponent(typeof(AudioSource))]
public class MusicPlayer : MonoBehaviour 
{
    public static MusicPlayer Instance;

    public bool dontDestroy;
    public MusicPlayerMode musicPlayerMode = MusicPlayerMode.NormalPlay;

    public AudioClip[] playlist;

    private AudioSource audioSource;
    private bool canPlay = true;
    private int lastTrackID;
    private int randomTrackID;

    void Awake()
    {
        if (dontDestroy)
        {
            // A second persistent player, for example one created when the scene loads again,
            // removes itself and leaves the first one playing.
            if (Instance != null)
            {

                Destroy (gameObject);
            } else
            {
                Instance = this;
                DontDestroyOnLoad (gameObject);
            }
        } else
        {
            Instance = this;
        }
    }

    void Start()
    {
        audioSource = GetComponent<AudioSource> ();
        transform.parent = null;
        // With no clips, canPlay becomes false, so Update never indexes into an empty playlist.
        if (isEmpty ())
        {
            canPlay = false;
        }
    }

    void Update()
    {
        if (canPlay) 
        {
            switch (musicPlayerMode)
            {
                case MusicPlayerMode.NormalPlay:
                    NormalPlay ();
                    break;
                case MusicPlayerMode.RandomPlay:
                    RandomPlay ();
                    break;
            }
        }
    }

    private void RandomPlay()
    {
        
        // The integer Random.Range excludes its upper bound, so IDs run from 0 to Length-1; a
        // match with the last track is re-rolled only once, so repeats become rarer but can still
        // happen.
        randomTrackID = Random.Range (0, playlist.Length);

        if (randomTrackID == lastTrackID)
        {
            randomTrackID = Random.Range (0, playlist.Length);
        }

        // A new ID is rolled every frame, but it is used only after the current clip has finished.
        if (!audioSource.isPlaying)
        {
            PlayNewTrack (randomTrackID);
            lastTrackID = randomTrackID;
        }
    }

    private void NormalPlay()
    {
        if (!audioSource.isPlaying)
        {
            // Plays lastTrackID and then advances it, so with three clips the order is 0, 1, 2, 0.
            PlayNewTrack (lastTrackID);
            lastTrackID++;
            if (lastTrackID == playlist.Length)
            {
                lastTrackID = 0;
            }
        }
    }

    private void PlayNewTrack(int trackID)
    {
        audioSource.clip = playlist [trackID];
        audioSource.Play ();
    }

    private void StopPlay()
    {
        audioSource.mute = true;
    }

    private void StartPlay()
    {
        audioSource.mute = false;
    }

    private bool isEmpty()
    {
        if (playlist.Length > 0)
        {
            return false;
        }

        return true;
    }
}
