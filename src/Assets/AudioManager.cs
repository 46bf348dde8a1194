/*
 * Plays menu music, wind, effects and a water loop through three AudioSources that the scene
 * assigns, and Awake publishes the instance through Instance so other scripts can reach it.
 * One-shot effects go to effectSource and can overlap. Background clips loop on backgroundSource,
 * and each call replaces the clip that played before. Update polls the waterSound flag every frame
 * and starts or stops the looping water clip to match it.
 */
using UnityEngine;

// Plays the game's music and sound effects; the scene sets the sources and the clips.
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }

    public AudioSource backgroundSource;
    public AudioSource effectSource;
    public AudioSource waterSource;
    public AudioClip buttonClick, buttonLevel, gameOver, levelComplete, wolf, menuMusic, wind, water;

    // Set while the player stands in water
    public bool waterSound = false;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // Checking isPlaying means the water clip is started or stopped only when the flag
        // changes, not restarted on every frame.
        if (waterSound && !waterSource.isPlaying)
        {
            waterSource.clip = water;
            waterSource.loop = true;
            waterSource.Play();
        }
        else if (!waterSound && waterSource.isPlaying)
        {
            waterSource.Stop();
        }
    }

    public void ButtonClickSound()
    {
        effectSource.PlayOneShot(buttonClick);
    }

    public void ButtonLevelSound()
    {
        effectSource.PlayOneShot(buttonLevel);
    }

    public void GameOverSound()
    {
        effectSource.PlayOneShot(gameOver);
    }

    public void LevelCompleteSound()
    {
        effectSource.PlayOneShot(levelComplete);
    }

    public void PlayWolfSound()
    {
        effectSource.PlayOneShot(wolf);
    }

    public void PlayMenuBG()
    {
        PlayBackground(menuMusic);
    }

    public void PlayWindEffect()
    {
        PlayBackground(wind);
    }

    void PlayBackground(AudioClip clip)
    {
        backgroundSource.clip = clip;
        backgroundSource.loop = true;
        backgroundSource.Play();
    }
}
