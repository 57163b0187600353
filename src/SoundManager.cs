/*
 * Plays background music and effects through three AudioSources, checking the flags held by
 * SavingGameData on the same object. Each effect method assigns its clip to one of two shared
 * sources, or stops that source instead when sound is off. The toggle methods write the flags into
 * SavingGameData. The volume methods map 0 to 100 slider values onto AudioSource volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    private UniversalScript US;
    private GameManager gm;
    private SavingGameData sgd;
    private ButtonAndPanelFunctions bsf;

    public AudioSource bgMusic;
    public AudioSource canChangeSound;
    public AudioSource cantChangeSound;

    public AudioClip bgMusicClip;
    public AudioClip plSwipeClip;
    public AudioClip plJumpClip;
    public AudioClip plSeperatingClip;
    public AudioClip plDyingClip;
    public AudioClip WallBreakingClip;
    public AudioClip buttonClickClip;
    public AudioClip sliderValueChangeClip;
    public AudioClip coinGotClip;

    /// <summary>
    /// All four references come from this object, so the play methods can be used only after Start
    /// has run.
    /// </summary>
    void Start()
    {
        US = GetComponent<UniversalScript>();
        sgd = GetComponent<SavingGameData>();
        bsf = GetComponent<ButtonAndPanelFunctions>();
        gm = GetComponent<GameManager>();
    }

    /// <summary>
    /// The clip is assigned on every call, but playback starts only when nothing is playing, so
    /// repeated calls do not restart the music.
    /// </summary>
    public void Play_BgMusic()
    {
        if (sgd.musicIsOn == true)
        {
            bgMusic.clip = bgMusicClip;

            if (bgMusic.isPlaying == false)
            {
                bgMusic.Play();
            }
        }

        if (sgd.musicIsOn == false)
        {
            bgMusic.Stop();
        }
    }

    /// <summary>
    /// canChangeSound is shared by swipe, jump, split and wall sounds. A new clip is assigned, but
    /// it only starts if nothing is playing, so a sound requested while another plays is dropped;
    /// only the wall sound cuts off the one playing.
    /// </summary>
    public void Play_PlSwipe()
    {
        if (sgd.soundIsOn == true)
        {
            canChangeSound.clip = plSwipeClip;

            if (canChangeSound.isPlaying == false)
            {
                canChangeSound.Play();
            }
        }

        // When sound is off the source is stopped, which also cuts any clip it was playing.
        if (sgd.soundIsOn == false)
        {
            canChangeSound.Stop();
        }
    }

    public void Play_PlJumpClip()
    {
        if (sgd.soundIsOn == true)
        {
            canChangeSound.clip = plJumpClip;

            if (canChangeSound.isPlaying == false)
            {
                canChangeSound.Play();
            }
        }

        if (sgd.soundIsOn == false)
        {
            canChangeSound.Stop();
        }
    }

    public void Play_PlSeperatingClip()
    {
        if (sgd.soundIsOn == true)
        {
            canChangeSound.clip = plSeperatingClip;

            if (canChangeSound.isPlaying == false)
            {
                canChangeSound.Play();
            }
        }

        if (sgd.soundIsOn == false)
        {
            canChangeSound.Stop();
        }
    }

    /// <summary>
    /// Stopping first means the dying clip always starts, even cutting off a coin or button sound
    /// on the same source.
    /// </summary>
    public void Play_PlDyingClip()
    {
        if (sgd.soundIsOn == true)
        {
            if (cantChangeSound.isPlaying == true)
            {
                cantChangeSound.Stop();
            }

            cantChangeSound.clip = plDyingClip;

            if (cantChangeSound.isPlaying == false)
            {
                cantChangeSound.Play();
            }
        }

        if (sgd.soundIsOn == false)
        {
            cantChangeSound.Stop();
        }
    }

    public void Play_WallBreaking()
    {
        if (sgd.soundIsOn == true)
        {
            // The wall sound cuts off whatever canChangeSound is playing, so it always starts.
            if (canChangeSound.isPlaying == true)
            {
                canChangeSound.Stop();
            }

            canChangeSound.clip = WallBreakingClip;

            if (canChangeSound.isPlaying == false)
            {
                canChangeSound.Play();
            }
        }

        if (sgd.soundIsOn == false)
        {
            canChangeSound.Stop();
        }
    }

    /// <summary>
    /// Coin, button and slider sounds share cantChangeSound and are dropped when it is already
    /// playing.
    /// </summary>
    public void Play_CoinGot()
    {
        if (sgd.soundIsOn == true)
        {
            cantChangeSound.clip = coinGotClip;

            if (cantChangeSound.isPlaying == false)
            {
                cantChangeSound.Play();
            }
        }

        if (sgd.soundIsOn == false)
        {
            cantChangeSound.Stop();
        }
    }

    public void Play_ButtonClick()
    {
        if (sgd.soundIsOn == true)
        {
            cantChangeSound.clip = buttonClickClip;

            if (cantChangeSound.isPlaying == false)
            {
                cantChangeSound.Play();
            }
        }

        if (sgd.soundIsOn == false)
        {
            cantChangeSound.Stop();
        }
    }

    public void Play_SliderValueChangeClip()
    {
        if (sgd.soundIsOn == true)
        {
            cantChangeSound.clip = sliderValueChangeClip;

            if (cantChangeSound.isPlaying == false)
            {
                cantChangeSound.Play();
            }
        }

        if (sgd.soundIsOn == false)
        {
            cantChangeSound.Stop();
        }
    }

    /// <summary>
    /// Unlike Play_BgMusic, turning music on calls Play without assigning a clip or checking
    /// isPlaying.
    /// </summary>
    public void ToggleMusic(bool _trueActivateFalseDeactivate)
    {
        if (_trueActivateFalseDeactivate == false )
        {
            sgd.musicIsOn = false;
            bgMusic.Stop();
        }

        if( _trueActivateFalseDeactivate == true)
        {
            sgd.musicIsOn = true;
            bgMusic.Play();
        }
    }

    /// <summary>
    /// Turning sound on plays nothing itself; the next Play_ call starts a clip.
    /// </summary>
    public void ToggleSound(bool _trueActivateFalseDeactivate)
    {
        if (_trueActivateFalseDeactivate == false)
        {
            sgd.soundIsOn = false;

            canChangeSound.Stop();
            cantChangeSound.Stop();
        }

        if (_trueActivateFalseDeactivate == true)
        {
            sgd.soundIsOn = true;
        }
    }

    /// <summary>
    /// The vibration length is the slider value times 2, rounded to whole milliseconds and parsed
    /// as a long via its string form. For example, 50 becomes "100", and 12.3 becomes "25".
    /// </summary>
    public void Vibrate()
    {
        if (sgd.vibrationIsOn == true)
        {
            float vibeLen = sgd.vibrationSliderValue * 2;
            Vibration.Vibrate(long.Parse(Mathf.Round(vibeLen).ToString()));
        }
    }

    /// <summary>
    /// Sets the flag that Vibrate reads; turning it on does not vibrate by itself.
    /// </summary>
    public void ToggleVibration(bool _trueActivateFalseDeactivate)
    {
        if (_trueActivateFalseDeactivate == false)
        {
            sgd.vibrationIsOn = false;

            canChangeSound.Stop();
            cantChangeSound.Stop();
        }

        if (_trueActivateFalseDeactivate == true)
        {
            sgd.vibrationIsOn = true;
        }
    }

    /// <summary>
    /// Slider values are divided by 100, so a slider at 75 sets volume 0.75.
    /// </summary>
    public void SetMusicVolumeLevel(Slider _volumeValue)
    {
        float newValue = _volumeValue.value / 100;
        bgMusic.volume = newValue;
    }

    /// <summary>
    /// One slider sets both effect sources to the same volume.
    /// </summary>
    public void SetSfxVolumeLevels(Slider _volumeValue)
    {
        float newValue = _volumeValue.value / 100;
        canChangeSound.volume = newValue;
        cantChangeSound.volume = newValue;
    }
}
