using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Volumes are fractions combined by multiplication, stored in PlayerPrefs under the keys below,
/// and pushed to sources by ApplyVolume.
/// </summary>
public class SoundManager : MonoBehaviour
{
    // keycodes
    private const string VOLUME_MASTER_VALUE = "masterVolumeValue";
    private const string VOLUME_SFX_VALUE = "sfxVolumeValue";
    private const string VOLUME_MUSIC_VALUE = "musicVolumeValue";

    // static references
    public static SoundManager activeInstance;

    // audio sources
    public AudioSource soundSource;
    public AudioSource menuSource;
    public AudioSource backgroundSource;
    public AudioSource screamingSource;

    // audio clips
    public AudioClip cheer;
    public AudioClip crow0;
    public AudioClip crow1;
    public AudioClip dash;
    public AudioClip jump;
    public AudioClip punch0;
    public AudioClip punch1;
    public AudioClip swing;
    public AudioClip superTransform;

    public float volumeDelta = .1f;
    public float masterVolume = 1;
    public float musicVolume = 1;
    public float sfxVolume = 1;

    // default methods

    void Awake()
    {
        // The last instance to wake becomes the static reference; earlier ones are replaced, not
        // destroyed.
        activeInstance = this;
    }

    void Start()
    {
        // Loads saved volumes before the music starts so it never plays at the default level
        // first.
        RevertVolume();
        backgroundSource.Play();
    }

    void Update()
    {
        DetectKeyboardInput();
    }

    // normal methods

    private void DetectKeyboardInput()
    {
        // master volume
        if (Input.GetKeyDown(KeyCode.Minus))
        {
            print("volume down");
            // Keyboard changes are saved immediately, while slider and Set methods only apply and
            // need a SaveVolume call to persist.
            AdjustMasterVolume(-volumeDelta);
            SaveVolume();
        }
        else if (Input.GetKeyDown(KeyCode.Equals))
        {
            print("volume up");
            AdjustMasterVolume(volumeDelta);
            SaveVolume();
        }

        // music volume
        if (Input.GetKeyDown(KeyCode.LeftBracket))
        {
            print("volume down");
            AdjustMusicVolume(-volumeDelta);
            SaveVolume();
        }
        else if (Input.GetKeyDown(KeyCode.RightBracket))
        {
            print("volume up");
            AdjustMusicVolume(volumeDelta);
            SaveVolume();
        }
    }

    // ************************
    // Change access
    // ************************

    /// <summary>
    /// adjusts all volumes by the given delta.
    /// assumes the delta has a valid value.
    /// </summary>
    public void AdjustAllVolume(float delta)
    {
        // Each channel is clamped on its own, so a channel already at a limit stays there while
        // others move.
        this.AdjustMasterVolume(delta);
        this.AdjustSFXVolume(delta);
        this.AdjustMusicVolume(delta);
    }

    #region master volume
    // ************************
    // Master Volume
    // ************************
    /// <summary>
    /// adjusts master volume by the delta. the result is clamped between 0 and 1
    /// </summary>
    public void AdjustMasterVolume(float delta)
    {
        // The += writes the unclamped sum to the field first; SetMasterVolume then overwrites it
        // with the clamped value, e.g. 0.95 + 0.1 becomes 1.
        this.SetMasterVolume(this.masterVolume += delta);
    }

    /// <summary>
    /// Use when changing volume via a slider.
    /// </summary>
    public void AdjustMasterVolumeDown(Slider slider)
    {
        this.AdjustMasterVolume(-volumeDelta);
        // Keeps the slider in step after clamping, e.g. 0.05 - 0.1 shows 0, not -0.05.
        slider.value = this.masterVolume;
    }

    /// <summary>
    /// Use when changing volume via a slider.
    /// </summary>
    public void AdjustMasterVolumeUp(Slider slider)
    {
        this.AdjustMasterVolume(volumeDelta);
        slider.value = this.masterVolume;
    }

    /// <summary>
    /// sets master volume to the given value after clamping the value between a min and max
    /// </summary>
    public void SetMasterVolume(float newVolume, float minVolume, float maxVolume)
    {
        this.masterVolume = Mathf.Clamp(newVolume, minVolume, maxVolume);
        this.ApplyVolume();
    }
    /// <summary>
    /// sets master volume to the given value after clamping the value between 0 and 1
    /// </summary>
    public void SetMasterVolume(float newVolume)
    {
        this.SetMasterVolume(newVolume, 0, 1);
    }
    /// <summary>
    /// sets master volume value from the given slider
    /// </summary>
    public void SetMasterVolume(Slider slider)
    {
        // Uses the slider's own range, so a slider not spanning 0 to 1 can store volumes outside
        // that range.
        this.SetMasterVolume(slider.value, slider.minValue, slider.maxValue);
    }

    #endregion

    #region sfx volume
    // ************************
    // SFX Volume
    // ************************
    /// <summary>
    /// adjusts sfx volume by the delta. the result is clamped between 0 and 1
    /// </summary>
    public void AdjustSFXVolume(float delta)
    {
        // Same write-then-clamp as master volume.
        this.SetSFXVolume(this.sfxVolume += delta);
    }

    /// <summary>
    /// Use when changing volume via a slider.
    /// </summary>
    public void AdjustSFXVolumeDown(Slider slider)
    {
        this.AdjustSFXVolume(-volumeDelta);
        slider.value = this.sfxVolume;
    }

    /// <summary>
    /// Use when changing volume via a slider.
    /// </summary>
    public void AdjustSFXVolumeUp(Slider slider)
    {
        this.AdjustSFXVolume(volumeDelta);
        slider.value = this.sfxVolume;
    }

    /// <summary>
    /// sets sfx volume to the given value after clamping the value between a min and max
    /// </summary>
    public void SetSFXVolume(float newVolume, float minVolume, float maxVolume)
    {
        this.sfxVolume = Mathf.Clamp(newVolume, minVolume, maxVolume);
        this.ApplyVolume();
    }
    /// <summary>
    /// sets sfx volume to the given value after clamping the value between 0 and 1
    /// </summary>
    public void SetSFXVolume(float newVolume)
    {
        this.SetSFXVolume(newVolume, 0, 1);
    }
    /// <summary>
    /// sets sfx volume value from the given slider
    /// </summary>
    public void SetSFXVolume(Slider slider)
    {
        this.SetSFXVolume(slider.value, slider.minValue, slider.maxValue);
    }

    #endregion

    #region music volume
    // ************************
    // Music Volume
    // ************************
    /// <summary>
    /// adjusts music volume by the delta. the result is clamped between 0 and 1
    /// </summary>
    public void AdjustMusicVolume(float delta)
    {
        // Same write-then-clamp as master volume.
        this.SetMusicVolume(this.musicVolume += delta);
    }

    /// <summary>
    /// Use when changing volume via a slider.
    /// </summary>
    public void AdjustMusicVolumeDown(Slider slider)
    {
        this.AdjustMusicVolume(-volumeDelta);
        slider.value = this.musicVolume;
    }

    /// <summary>
    /// Use when changing volume via a slider.
    /// </summary>
    public void AdjustMusicVolumeUp(Slider slider)
    {
        this.AdjustMusicVolume(volumeDelta);
        slider.value = this.musicVolume;
    }

    /// <summary>
    /// sets music volume to the given value after clamping the value between a min and max
    /// </summary>
    public void SetMusicVolume(float newVolume, float minVolume, float maxVolume)
    {
        this.musicVolume = Mathf.Clamp(newVolume, minVolume, maxVolume);
        this.ApplyVolume();
    }
    /// <summary>
    /// sets music volume to the given value after clamping the value between 0 and 1
    /// </summary>
    public void SetMusicVolume(float newVolume)
    {
        this.SetMusicVolume(newVolume, 0, 1);
    }
    /// <summary>
    /// sets music volume value from the given slider
    /// </summary>
    public void SetMusicVolume(Slider slider)
    {
        this.SetMusicVolume(slider.value, slider.minValue, slider.maxValue);
    }
    #endregion

    #region volume save logic
    // ************************
    // Saving and Applying Source Volumes
    // ************************
    /// <summary>
    /// applies all the currently stored volume levels to the assigned audio sources.
    /// </summary>
    private void ApplyVolume()
    {
        // Final source volume is a product, e.g. master 0.5, sfx 0.8, music 0.5 gives background
        // 0.25 and effects 0.4.
        this.SetAudioSourceVolume(this.soundSource, this.masterVolume * this.sfxVolume);
        // Background music leaves out sfx; menu uses all three factors.
        this.SetAudioSourceVolume(this.backgroundSource, this.masterVolume * this.musicVolume);
        // NOTE: Screaming should not be affected by music volume.
        this.SetAudioSourceVolume(this.screamingSource, this.masterVolume * this.sfxVolume);
        this.SetAudioSourceVolume(this.menuSource, this.masterVolume * this.sfxVolume * this.musicVolume);
    }

    /// <summary>
    /// gives safety if multiple sources need the same value updated to them.
    /// DO NOT USE FOR SOURCES OUTSIDE THIS SCRIPT TO DIRECTLY ADJUST VOLUMES
    /// </summary>
    private void SetAudioSourceVolume(AudioSource source, float volume)
    {
        // Unassigned sources are skipped so scenes without every source still work.
        if (source != null)
        {
            source.volume = volume;
        }
    }

    /// <summary>
    /// allows external saving of all the volume levels at once.
    /// </summary>
    public void SaveVolume()
    {
        PlayerPrefs.SetFloat(VOLUME_MASTER_VALUE, this.masterVolume);
        PlayerPrefs.SetFloat(VOLUME_SFX_VALUE, this.sfxVolume);
        PlayerPrefs.SetFloat(VOLUME_MUSIC_VALUE, this.musicVolume);

        // Applies again after saving so callers get applied and stored values in one call.
        this.ApplyVolume();
    }

    public void RevertVolume()
    {
        // Without saved values every channel defaults to full volume.
        this.masterVolume = PlayerPrefs.GetFloat(VOLUME_MASTER_VALUE, 1);
        this.sfxVolume = PlayerPrefs.GetFloat(VOLUME_SFX_VALUE, 1);
        this.musicVolume = PlayerPrefs.GetFloat(VOLUME_MUSIC_VALUE, 1);
        ApplyVolume();
    }
    #endregion

    void OnDestroy()
    {
    }

    // sfx calls

    public void PlayCheer()
    {
        soundSource.PlayOneShot(cheer);
    }

    public void PlayCrow()
    {
        // level of randomness
        if (Random.Range(0, 10) > 5)
        {
            soundSource.PlayOneShot(crow0);
        }
        else
        {
            soundSource.PlayOneShot(crow1);
        }
    }

    public void PlayDash()
    {
        soundSource.PlayOneShot(dash);
    }

    public void PlayJump()
    {
        soundSource.PlayOneShot(jump);
    }

    public void PlayPunch()
    {
        // level of randomness
        if (Random.Range(0, 10) > 5)
        {
            soundSource.PlayOneShot(punch0);
        }
        else
        {
            soundSource.PlayOneShot(punch1);
        }
    }

    public void PlayTransformSuper()
    {
        soundSource.PlayOneShot(superTransform);
    }

    public void PlaySwing()
    {
        soundSource.PlayOneShot(swing);
    }

    // music and noise calls

    public void PlayBackground()
    {
        // Ends a fade still running and restores the volume a fade left near 0.
        StopAllCoroutines();
        this.ApplyVolume();
        backgroundSource.Play();
    }

    public void StopBackground()
    {
        // fade audio out
        if (backgroundSource.isPlaying)
        {
            // Repeated calls while playing start overlapping fades that drain volume faster.
            StartCoroutine(BackgroundFade());
        }
    }

    IEnumerator BackgroundFade()
    {
        // Fades by one unit of volume per second, so from 1 the fade takes about one second.
        while (backgroundSource.volume > 0)
        {
            backgroundSource.volume -= Time.deltaTime;
            yield return null;
        }

        // After stopping, the source volume stays near 0 until PlayBackground restores it.
        backgroundSource.Stop();
    }

    public void PlaySceaming()
    {
        screamingSource.Play();
    }
}
