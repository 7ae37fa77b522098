using UnityEngine;

//Require to add AudioSource component
[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager>
{
    //If we don't have multiple sounds in the scene then play this sounds
    public AudioSource inGameLoopAudioSource;

    //If we have multiple sounds in the scene then play this sounds
    public bool isMultipleSounds;
    public AudioClip buttonClickSound;
    public AudioClip[] HappySound;
    public AudioClip button1ClickSound;
    public AudioClip trashSound;
    public AudioClip CameraSound;
    public AudioClip levelFailedSound;
    public AudioClip levelSuccessSound;
    public AudioClip popUpSound;
    public AudioClip iapSuccessSound;
    public AudioClip dailyBonusSound;
    public AudioClip creamApplySound;

    public AudioClip menuBGSound;
    public AudioClip gameBGSound;
    public AudioClip endGameBGSound;

    public bool isSound = true;

    /// <summary>
    /// The mute state comes from isSound as set in the inspector or before Start runs.
    /// </summary>
    void Start()
    {
        //If the user has changed the sound setting onClick of sound Button
        if (!isSound)
        {
            GetComponent<AudioSource>().mute = true;
        }
        else
        {
            GetComponent<AudioSource>().mute = false;
        }

        //Check if we have multiple sounds in the scene then play the sounds of main Menu
        if (isMultipleSounds)
        {
            PlayMenuBackgroundSound();
        }
        else
        {
            //If not then play the sound of InGame sounds
            //If there are multiple sounds in scene then dont provide back ground sounds of ingame state
            PlayBackgroundSound();
        }

        //If the back ground sound component is not playing then play this step
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }

    }

    /// <summary>
    /// Uses the separate loop source, so the main background music on this object keeps playing.
    /// </summary>
    public void PlayCreamApplySound()
    {
        StopInGameLoop();
        if (creamApplySound)
        {
            inGameLoopAudioSource.clip = creamApplySound;
            inGameLoopAudioSource.Play();
        }
    }

    //Method to pause the in game loop sound
    public void StopInGameLoop()
    {
        inGameLoopAudioSource.Stop();
    }

    //Method to play the Ingame sound or used when we
    //dont have multiple sounds in the scene
    public void PlayBackgroundSound()
    {
        if (gameBGSound)
        {
            GetComponent<AudioSource>().clip = gameBGSound;
            GetComponent<AudioSource>().Play();
        }
    }


    //Method to play the EndGame sound or used when we
    //dont have multiple sounds in the scene
    public void PlayEndGameSound()
    {
        if (endGameBGSound)
        {
            GetComponent<AudioSource>().clip = endGameBGSound;
            GetComponent<AudioSource>().Play();
        }
    }

    //Method to play the MainMenu sound or used when we
    //have multiple sounds in the scene
    public void PlayMenuBackgroundSound()
    {
        if (menuBGSound)
        {
            GetComponent<AudioSource>().clip = menuBGSound;
            GetComponent<AudioSource>().Play();
        }
    }
    public void PlayButtonSound()
    {
        if (buttonClickSound)
        {
            GetComponent<AudioSource>().PlayOneShot(buttonClickSound);
        }
    }
    /// <summary>
    /// An empty HappySound array gives index 0 and fails on access; missing entries inside the
    /// array are just skipped.
    /// </summary>
    public void PlayHappySound()
    {
        int S = Random.Range(0, HappySound.Length);
        if (HappySound[S])
        {
            GetComponent<AudioSource>().PlayOneShot(HappySound[S]);
        }
    }
    public void PlayButton1Sound()
    {
        if (button1ClickSound)
        {
            GetComponent<AudioSource>().PlayOneShot(button1ClickSound);
        }
    }
    public void PlayTrashSound()
    {
        if (trashSound)
        {
            GetComponent<AudioSource>().PlayOneShot(trashSound);
        }
    }
    public void PlayCameraSound()
    {
        if (CameraSound)
        {
            GetComponent<AudioSource>().PlayOneShot(CameraSound);
        }
    }
    public void PlayLevelFailedSound()
    {
        if (levelFailedSound)
        {
            GetComponent<AudioSource>().PlayOneShot(levelFailedSound);
        }
    }

    public void PlayLevelCompleteSound()
    {
        if (levelSuccessSound)
        {
            GetComponent<AudioSource>().PlayOneShot(levelSuccessSound);
        }
    }

    public void PlayPopUpSound()
    {
        if (popUpSound)
        {
            GetComponent<AudioSource>().PlayOneShot(popUpSound);
        }
    }

    public void PlayIAPSucessSound()
    {
        if (iapSuccessSound)
        {
            GetComponent<AudioSource>().PlayOneShot(iapSuccessSound);
        }
    }

    public void PlayDailyBonusSound()
    {
        if (dailyBonusSound)
        {
            GetComponent<AudioSource>().PlayOneShot(dailyBonusSound);
        }
    }

    /// <summary>
    /// Only the main source is muted; inGameLoopAudioSource is left unchanged.
    /// </summary>
    public void PlayMuteSound()
    {
        isSound = false;
        GetComponent<AudioSource>().mute = true;
    }
    public void PlayUnMuteSound()
    {
        isSound = true;
        GetComponent<AudioSource>().mute = false;
    }
}
