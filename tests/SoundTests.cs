using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests : SceneTest
{
    private SoundManager sound => SoundManager.activeInstance;

    [Fact]
    public void KeysChangeClampAndSaveVolumes()
    {
        Input.Press(KeyCode.Minus);
        Input.Press(KeyCode.LeftBracket);
        Engine.Frame();
        // Minus lowers master by 0.1, and the 4 digits of precision allow for float steps.
        // LeftBracket acts on music, which shows after the revert.
        Assert.Equal(0.9f, sound.masterVolume, 4);
        Input.Press(KeyCode.Equals);
        Engine.Frame();
        Input.Press(KeyCode.Equals);
        Engine.Frame();

        sound.RevertVolume();
        // Two Equals presses raise master from 0.9 and stop at 1. Key changes are saved, so
        // reverting keeps them.
        Assert.Equal(1f, sound.masterVolume);
        Assert.Equal(0.9f, sound.musicVolume, 4);
    }

    [Fact]
    public void SliderAdjustmentsClampAndUpdateTheSlider()
    {
        Slider slider = new GameObject("slider").AddComponent<Slider>();
        sound.AdjustSFXVolumeUp(slider);
        // sfx starts at 1, so raising it stays at 1, and the slider takes that value.
        Assert.Equal((1f, 1f), (sound.sfxVolume, slider.value));
        sound.AdjustMusicVolumeDown(slider);
        Assert.Equal(0.9f, slider.value, 4);
    }

    [Fact]
    public void SetVolumesClampToTheirRangeAndAreNotSaved()
    {
        Slider slider = new GameObject("slider").AddComponent<Slider>();
        slider.maxValue = 2;
        slider.value = 1.5f;
        sound.SetMusicVolume(slider);
        sound.SetSFXVolume(-1f);
        sound.SetMasterVolume(0.5f);
        // The slider overload keeps music within the slider's 0..2 range, so it stays at 1.5. The
        // float overload clamps -1 to 0.
        Assert.Equal((0.5f, 0f, 1.5f), (sound.masterVolume, sound.sfxVolume, sound.musicVolume));

        sound.AdjustAllVolume(-0.25f);
        // Each volume drops by 0.25 and is clamped to 0..1: music goes from 1.5 to 1.25, which
        // becomes 1.
        Assert.Equal((0.25f, 0f, 1f), (sound.masterVolume, sound.sfxVolume, sound.musicVolume));

        sound.RevertVolume();
        // None of these calls saved anything, so revert goes back to the defaults.
        Assert.Equal((1f, 1f, 1f), (sound.masterVolume, sound.sfxVolume, sound.musicVolume));
    }

    [Fact]
    public void SourcesGetTheProductOfTheirVolumes()
    {
        // The other sources are expected to be set even without a menu source.
        sound.menuSource = null;
        sound.SetMasterVolume(0.5f);
        sound.SetSFXVolume(0.8f);
        sound.SetMusicVolume(0.5f);
        // 0.5 × 0.8 = 0.4 for both effect sources, and 0.5 × 0.5 = 0.25 for the music.
        Assert.Equal((0.4f, 0.4f, 0.25f), (sound.soundSource.volume, sound.screamingSource.volume,
            sound.backgroundSource.volume));
    }

    [Fact]
    public void SavedVolumesAreRevertedToAndLoadedBeforeTheMusicAtTheNextStart()
    {
        sound.SetMasterVolume(0.5f);
        sound.SaveVolume();
        sound.SetMasterVolume(0.7f);
        sound.RevertVolume();
        Assert.Equal(0.5f, sound.masterVolume);

        new Scene();
        // The new scene's first frame runs Start, which must load the saved 0.5 before the
        // background starts.
        Assert.Contains("background plays at volume 0.5", Output(() => Engine.Frame()));
    }

    [Fact]
    public void SoundEffectsPlayTheirClipOnTheirSource()
    {
        string output = Output(() =>
        {
            sound.PlayJump();
            sound.PlayCrow();
            sound.PlaySceaming();
        });
        Assert.Contains("sound plays jump once", output);
        // Either of two crow clips may be picked.
        Assert.Matches("sound plays crow[01] once", output);
        Assert.Contains("screaming plays", output);
    }

    [Fact]
    public void StopBackgroundFadesOverFramesThenStopsAndPlayBackgroundRestoresTheVolume()
    {
        Assert.True(sound.backgroundSource.isPlaying);
        sound.StopBackground();
        int frames = 0;
        while (sound.backgroundSource.isPlaying)
        {
            Engine.Frame(0.25f);
            frames++;
        }
        // At 0.25 s a frame, the fade takes five frames and leaves the volume at 0.
        Assert.Equal((0f, 5), (sound.backgroundSource.volume, frames));

        sound.PlayBackground();
        Assert.Equal((true, 1f), (sound.backgroundSource.isPlaying, sound.backgroundSource.volume));

        sound.StopBackground();
        Engine.Frame(0.25f);
        sound.PlayBackground();
        Engine.Frame(0.25f);
        // A frame after PlayBackground must not lower the volume again, so the fade is expected to
        // have stopped.
        Assert.Equal((true, 1f), (sound.backgroundSource.isPlaying, sound.backgroundSource.volume));
    }
}
