using UnityEngine;

/// <summary>
/// Plays the sound effects and the background music. One of it lives on the GameManager prefab, so
/// that Loader brings it, and it is kept through level loads.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioSource efxSource;                   //Plays the sound effects.
    public AudioSource musicSource;                 //Plays the background music.
    public static SoundManager instance = null;

    public float lowPitchRange = .95f;              //Lowest pitch a sound effect is played at.
    public float highPitchRange = 1.05f;            //Highest pitch a sound effect is played at.

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        //The music plays from the start; Player stops it at game over.
        musicSource.Play();
    }

    public void PlaySingle(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }

    //Plays one of the clips, picked at random, at a random pitch a little below to a little above 1.
    public void RandomizeSfx(params AudioClip[] clips)
    {
        efxSource.pitch = Random.Range(lowPitchRange, highPitchRange);
        efxSource.clip = clips[Random.Range(0, clips.Length)];
        efxSource.Play();
    }
}
