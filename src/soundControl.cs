/*
 * Plays the game's sounds through one shared instance. Start creates looping AudioSources on this
 * object for the police siren, menu music, engine idle, engine speed-up, drift and the speed and
 * slow areas, while short effects go through PlayAudioClip on temporary objects. Two flags gate
 * playback: backgroundMusicTurnOff for menu music and allSoundTurnOff for most other sounds, and a
 * sound plays only while its flag is true. The siren setting is saved in PlayerPrefs under
 * "POLICECAR", so it lasts between runs. pauseAllSound records which sources it paused so
 * resumeAllSound can restart just those, and the public methods rely on Start having created the
 * sources first.
 */
using UnityEngine;

public class soundControl : MonoBehaviour
{
    public AudioClip menu_background;
    public AudioClip carWait;
    public AudioClip carSpeedUp;
    public AudioClip policCar;
    public AudioClip carHurt;
    public AudioClip getCoin;
    public AudioClip carDrift;
    public AudioClip one;
    public AudioClip three;

    public AudioClip crossedCar;
    public AudioClip speedUpArea;
    public AudioClip slowDownArea;
    public AudioClip shieldProps;
    public AudioClip foglightProps;
    public AudioClip magnetProps;


    private AudioSource PoliceCarSource;
    private AudioSource menuBackgroundSource;
    private AudioSource carWaitSource;
    private AudioSource carSpeedUpSource;

    private AudioSource carHurtSource;
    private AudioSource getOilSource;
    private AudioSource systemSpeedupSource;
    private AudioSource carDriftSource;

    private AudioSource speedUPAreaSource;
    private AudioSource slowDownAreaSource;
    private AudioSource shieldPropsSource;
    private AudioSource foglightPropsSource;
    private AudioSource magnetPropsSource;


    /// <summary>
    /// Cleared by FixedUpdate once the drift source has stopped playing.
    /// </summary>
    public bool isDriftMusic = false;//现在的音乐是漂移的

    /// <summary>
    /// Assigned in Start, so getInstance returns null until this component has started.
    /// </summary>
    public static soundControl m_soundCountrol;

    /// <summary>
    /// True lets menu music play; false pauses it through controlMenubackgroundSound.
    /// </summary>
    public bool backgroundMusicTurnOff = true;
    /// <summary>
    /// True lets effects and engine sounds play; most play methods check it, but playGetCoinSound
    /// and the siren methods do not.
    /// </summary>
    public bool allSoundTurnOff = true;

    /// <summary>
    /// Each flag is set by pauseAllSound for a source it actually paused, read by resumeAllSound,
    /// and then cleared there.
    /// </summary>
    private bool isCarSpeedUpSourcePause;
    private bool isCarWaitSourcePause;
    private bool isCarDriftSourcePause;

    private bool isSpeedUPAreaSourcePause;
    private bool isSlowDownAreaSourcePause;
    private bool isCarHurtSourcePause;
    private bool isShieldPropsSourcePause;
    private bool isFoglightPropsSourcePause;
    private bool isMagnetPropsSourcePause;

    private bool isPoliceCarSourceePause;



    // Start is called before the first frame update
    void Start()
    {
        m_soundCountrol = this;
        // All persistent sources are components on this same object, each with its own clip,
        // volume and loop setting.
        PoliceCarSource = this.gameObject.AddComponent<AudioSource>();
        PoliceCarSource.clip = policCar;
        PoliceCarSource.volume = 0.5f;
        PoliceCarSource.loop = true;

        menuBackgroundSource = this.gameObject.AddComponent<AudioSource>();
        menuBackgroundSource.clip = menu_background;
        menuBackgroundSource.volume = 0.5f;
        menuBackgroundSource.loop = true;

        carWaitSource = this.gameObject.AddComponent<AudioSource>();
        carWaitSource.clip = carWait;
        carWaitSource.volume = 0.8f;
        carWaitSource.loop = true;

        carSpeedUpSource = this.gameObject.AddComponent<AudioSource>();
        carSpeedUpSource.clip = carSpeedUp;
        carSpeedUpSource.loop = true;
        carSpeedUpSource.volume = 0.4f;

        // Not looped, so each drift clip plays once and FixedUpdate can notice when it ends.
        carDriftSource = this.gameObject.AddComponent<AudioSource>();
        carDriftSource.clip = carDrift;
        carDriftSource.volume = 0.5f;

         // The speed and slow area sources keep the default volume of 1.
         speedUPAreaSource = this.gameObject.AddComponent<AudioSource>();
         speedUPAreaSource.clip = speedUpArea;
        speedUPAreaSource.loop = true;

         slowDownAreaSource = this.gameObject.AddComponent<AudioSource>();
         slowDownAreaSource.clip = slowDownArea;
        slowDownAreaSource.loop = true;

    }

    void FixedUpdate()
    {
        // Runs each physics step to clear isDriftMusic once the one-shot drift clip has finished.
        if (!carDriftSource.isPlaying)
        {
            isDriftMusic = false;
        }
    }

    public static soundControl getInstance()
    {
        return m_soundCountrol;
    }

    //播放游戏开始的警车音乐
    public void playPoliceCarSound()
    {
        // With no saved setting the siren plays; a saved 0 stops it; any other saved value plays
        // it and rewrites the key as 1.
        if (!PlayerPrefs.HasKey("POLICECAR"))
        {
            PoliceCarSource.Play();

        }
        else
        {
            if (PlayerPrefs.GetInt("POLICECAR") == 0)
            {
                PoliceCarSource.Stop();

            }
            else
            {
                PoliceCarSource.Play();
                PlayerPrefs.SetInt("POLICECAR", 1);

            }
        }

    }

    public void PlayOrClosePoliceCarBybtn()
    {
        // A missing key counts as 1 (on), so the first press stops the siren and saves 0, and the
        // next press plays it and saves 1.
        if (PlayerPrefs.GetInt("POLICECAR", 1) == 1)
        {
            PoliceCarSource.Stop();
            PlayerPrefs.SetInt("POLICECAR", 0);
        }
        else
        {
            PoliceCarSource.Play();
            PlayerPrefs.SetInt("POLICECAR", 1);
        }
    }

    /// <summary>
    /// Stops the siren without touching its saved setting.
    /// </summary>
    public void closePoliceCarSound()
    {
        PoliceCarSource.Stop();
    }

    public void playCrossedCarSound()
    {
        if (allSoundTurnOff)
        {
            PlayAudioClip(crossedCar, Vector3.zero, 0.6f);
        }

    }

   /// <summary>
   /// The isPlaying check keeps repeated calls from restarting the loop from its beginning.
   /// </summary>
   public void playSpeedUpArea()
    {
        if (allSoundTurnOff && !speedUPAreaSource.isPlaying)
        {
            speedUPAreaSource.Play();
        }
    }

    /// <summary>
    /// Stop rewinds the loop, unlike pauseAllSound, which keeps its position.
    /// </summary>
    public void closedSpeedUpArea()
    {
        if (speedUPAreaSource.isPlaying)
        {
            speedUPAreaSource.Stop();
        }
    }

	public void playSlowDownArea()
	{
		if(allSoundTurnOff && !slowDownAreaSource.isPlaying)
		{
            slowDownAreaSource.Play();
		}
	}
    public void closedSlowDownArea()
    {
        if (slowDownAreaSource.isPlaying)
        {
            slowDownAreaSource.Stop();
        }
    }

	public void playShieldProps()
	{
		if(allSoundTurnOff)
		{
			// The returned source is kept so pauseAllSound can pause this effect; it goes away
			// with its temporary object when the clip ends.
			shieldPropsSource=PlayAudioClip(shieldProps,Vector3.zero,1f);
		}
	}

	public void playFogLightProps()
	{
		if(allSoundTurnOff)
		{
			foglightPropsSource=PlayAudioClip(foglightProps,Vector3.zero,1f);
		}
	}

	public void playMagnetProps()
	{
		if(allSoundTurnOff)
		{
			magnetPropsSource=PlayAudioClip(magnetProps,Vector3.zero,1f);
		}
	}



    public void playCarHurtSound()
    {
        if (allSoundTurnOff)
        {
            carHurtSource = PlayAudioClip(carHurt, Vector3.zero, 1);
        }
    }

	

	public void playCarDriftSound()
	{
		if(allSoundTurnOff && !carDriftSource.isPlaying)
		{
			carDriftSource.Play();
		}
	}

	/// <summary>
	/// Plays at quarter volume and, unlike the other effects, ignores allSoundTurnOff.
	/// </summary>
	public void playGetCoinSound()
	{		
		PlayAudioClip(getCoin,Vector3.zero,0.25f);
	}



	/// <summary>
	/// Needs backgroundMusicTurnOff true; the isPlaying check avoids restarting music that is
	/// already running.
	/// </summary>
	public void playMenuBackgroundSound()
	{
		if(!menuBackgroundSource.isPlaying && backgroundMusicTurnOff)
		{
            menuBackgroundSource.Play();
		}
		
	}

	private void playCarWaitSound()
	{
		// Starts the idle loop only when sound is on, it is not already playing, and GameState
		// reports GameStart.
		if(!carWaitSource.isPlaying && allSoundTurnOff && GameState.m_currentState==GameState._currentState.GameStart)
		{
            carWaitSource.Play();
		}
	}

	public void closedCarWaitSound()
	{
        if (carWaitSource.isPlaying)
        {
            carWaitSource.Stop();
        }
	}

	private void playCarSpeedUpSound()
	{
		if(!carSpeedUpSource.isPlaying && allSoundTurnOff && GameState.m_currentState==GameState._currentState.GameStart)
		{
            carSpeedUpSource.Play();
		}
	}
	public void closedCarSpeedUpSound()
	{
		if(carSpeedUpSource.isPlaying)
		{
            carSpeedUpSource.Stop();
		}
	}

	public void pauseAllSound()
	{ 
        // These checks also skip one-shot sources whose temporary object was already destroyed,
        // since Unity treats a destroyed object as false.
        if(carSpeedUpSource && carSpeedUpSource.isPlaying)
        {
            carSpeedUpSource.Pause();
            isCarSpeedUpSourcePause = true;
        }
        if(carWaitSource && carWaitSource.isPlaying)
        {
            carWaitSource.Pause();
            isCarWaitSourcePause = true;
        }
        if(carDriftSource && carDriftSource.isPlaying)
        {
            carDriftSource.Pause();
            isCarDriftSourcePause = true;
        }
        if(speedUPAreaSource && speedUPAreaSource.isPlaying)
        {
            speedUPAreaSource.Pause();
            isSpeedUPAreaSourcePause = true;
        }
        if(slowDownAreaSource && slowDownAreaSource.isPlaying)
        {
            slowDownAreaSource.Pause();
            isSlowDownAreaSourcePause = true;
        }
        if(carHurtSource && carHurtSource.isPlaying)
        {
            carHurtSource.Pause();
            isCarHurtSourcePause = true;
        }
        if(shieldPropsSource && shieldPropsSource.isPlaying)
        {
            shieldPropsSource.Pause();
            isShieldPropsSourcePause = true;
        }
        if(foglightPropsSource && foglightPropsSource.isPlaying)
        {
            foglightPropsSource.Pause();
            isFoglightPropsSourcePause = true;
        }
        if(magnetPropsSource && magnetPropsSource.isPlaying)
        {
            magnetPropsSource.Pause();
            isMagnetPropsSourcePause = true;
        }
        // The siren's pause flag is recorded here, but resumeAllSound restarts the siren from its
        // saved setting instead.
        if(PoliceCarSource && PoliceCarSource.isPlaying)
        {
            PoliceCarSource.Pause();
            isPoliceCarSourceePause = true;
        }
	}

	public void closedAllSound()
	{
        // Stops the looping sources and the prop effects; the hurt effect and the siren are left
        // as they are.
        if (carSpeedUpSource.isPlaying)
        {
            carSpeedUpSource.Stop();
        }
        if (carWaitSource.isPlaying)
        {
            carWaitSource.Stop();
        }
        if (carDriftSource.isPlaying)
        {
            carDriftSource.Stop();
        }
        if (speedUPAreaSource.isPlaying)
        {
            speedUPAreaSource.Stop();
        }
        if (slowDownAreaSource.isPlaying)
        {
            slowDownAreaSource.Stop();
        }
		if(shieldPropsSource && shieldPropsSource.isPlaying)
        {
            shieldPropsSource.Stop();
        }
        if(foglightPropsSource && foglightPropsSource.isPlaying)
        {
            foglightPropsSource.Stop();
        }
        if(magnetPropsSource && magnetPropsSource.isPlaying)
        {
            magnetPropsSource.Stop();
        }
	}



	 public void resumeAllSound()
        {
            // With sound off nothing restarts, yet the flags are still cleared below, so those
            // sources stay paused.
            if(allSoundTurnOff)
            {
             if(isCarSpeedUpSourcePause)
             {
                carSpeedUpSource.Play();
             }
             if(isCarWaitSourcePause)
             {
                carWaitSource.Play();
             }
             if(isCarDriftSourcePause)
             {
                carDriftSource.Play();
             }
             if(isSpeedUPAreaSourcePause)
             {
                speedUPAreaSource.Play();
             }
             if(isSlowDownAreaSourcePause)
             {
                slowDownAreaSource.Play();
             }
             if(isCarHurtSourcePause)
             {
                carHurtSource.Play();
             }
             if(isShieldPropsSourcePause)
             {
                shieldPropsSource.Play();
             }
             if(isFoglightPropsSourcePause)
             {
                foglightPropsSource.Play();
             }
             if(isMagnetPropsSourcePause)
             {
                magnetPropsSource.Play();
             }
             // The siren restarts whenever its saved setting is on (default 1), whether or not
             // pauseAllSound paused it.
             if(PoliceCarSource &&  PlayerPrefs.GetInt("POLICECAR",1)==1)
             {
                PoliceCarSource.Play();
             }
            
            }
            // Clearing the flags means a later resume with no new pause restarts nothing; the
            // siren flag is not part of this list.
            isCarSpeedUpSourcePause = isCarWaitSourcePause = isCarDriftSourcePause = isSpeedUPAreaSourcePause = isSlowDownAreaSourcePause = isCarHurtSourcePause = isShieldPropsSourcePause = isFoglightPropsSourcePause = isMagnetPropsSourcePause = false;
        }

	/// <summary>
	/// Swaps engine idle for the speed-up loop, and screenNormal does the reverse; each loop starts
	/// only in GameStart with sound on.
	/// </summary>
	public void screenClick()
	{
		closedCarWaitSound();

		playCarSpeedUpSound();
	}

	public void screenNormal()
	{
		closedCarSpeedUpSound();
		playCarWaitSound();
	}

	/// <summary>
	/// Creates a temporary object at the given position with its own AudioSource, plays the clip
	/// once, and schedules the object for destruction after clip.length seconds, so the returned
	/// source is valid only until the clip ends.
	/// </summary>
	AudioSource PlayAudioClip(AudioClip clip,Vector3 position,float volume)
	{
		GameObject go=new GameObject("One shot audio");
		go.transform.position=position;	
		AudioSource source=go.AddComponent<AudioSource>();
		source.clip=clip;		
		source.volume=volume;
		source.Play();
		Destroy(go,clip.length);
		return source;
	}

    public void setMenuBackgroundSoundTurnOff(bool flag)
    {
        backgroundMusicTurnOff = flag;
        controlMenubackgroundSound();
    }

    public void closedMenuBackgroundSound()
    {
        if (menuBackgroundSource.isPlaying)
        {
            menuBackgroundSource.Stop();
        }
    }

    /// <summary>
    /// Only tries to start the idle loop; setting false does not stop sources already playing.
    /// </summary>
    public void setAllSoundTurnOff(bool flag)
    {
        allSoundTurnOff = flag;
        playCarWaitSound();
       
    }

    /// <summary>
    /// Plays when enabled and pauses when disabled; runs right after the flag changes.
    /// </summary>
    void controlMenubackgroundSound()
    {
        if (backgroundMusicTurnOff)
        {
            menuBackgroundSource.Play();
        }
        else
        {
            menuBackgroundSource.Pause();
        }
    }

	/// <summary>
	/// Values 1 to 3 play the clip named one, 4 plays the clip named three, and any other value
	/// plays nothing, all only while sound is on.
	/// </summary>
	public void playOneTwoThree(int num)
	{
		if(allSoundTurnOff)
		{
			switch (num)
			{
				case 1:

					PlayAudioClip(one,Vector3.zero,1f);
					break;
				case 2:
					PlayAudioClip(one, Vector3.zero, 1f);
					break;
				case 3:
					PlayAudioClip(one, Vector3.zero, 1f);
					break;
				case 4:
					PlayAudioClip(three, Vector3.zero, 1f);
					break;
			}
		}
	}



}
