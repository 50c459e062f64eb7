/*
 * Owns the game's audio as a singleton. The AudioSource on this object plays background music, and
 * separate sources play one-shot effects, running and swimming, and the health loop. Start keeps
 * the object across scene loads, picks menu or gameplay music based on isDualSound, and mutes
 * every source when the saved sound setting is off. Most effects go through PlaySound, which plays
 * whatever SoundState GameManager currently reports, so that state must be set before calling it.
 * setGameLevelSounds swaps and restarts the music clip.
 */
using UnityEngine;

public class SoundManager : SingeltonBase<SoundManager> {


	public AudioClip buttonClickSound;
	public AudioClip menuBGSound;
	public AudioClip gamePlayBGSound;
	public AudioClip levelCompleteSound;
	public AudioClip levelFailSound;
	public AudioClip screamSound;
	public AudioClip grabEatSound;
	public AudioClip maleScreamSound;
	public AudioClip attackSound;
	public AudioClip waterSplashSound;
	public AudioClip[] hitSound;
	public AudioClip runSound;
	public AudioClip swimSound;
	public AudioClip sheep;
	public AudioClip deer;
	public AudioClip chicken;
	public AudioClip shotGunFire;
	public AudioClip starSound;
	public AudioClip birdsFlewSound;

	public AudioSource gamePlayEffectsSource;
	public AudioSource BackgroundSoundSource;
	public AudioSource runSoundSource;
	public AudioSource healthSoundSource;

	public bool isDualSound;

	private bool isGamePlaySound;

	// Use this for initialization
	void Start () {
		// Keeps this object alive when scenes change, so music continues between menus and
		// gameplay.
		DontDestroyOnLoad (this);

		if(isDualSound)
		{
			GetComponent<AudioSource>().clip = menuBGSound;
			isGamePlaySound = false;
		}
		else
		{
			GetComponent<AudioSource>().clip = gamePlayBGSound;
			isGamePlaySound = true;
		}


		if(!UserPrefs.isSound)
		{
			GetComponent<AudioSource>().mute = true;
			gamePlayEffectsSource.mute = true;
			BackgroundSoundSource.mute = true;
			runSoundSource.mute = true;
			healthSoundSource.mute = true;
		}
		
		// The music is left alone if it is already playing, so it does not restart.
		if(!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();		
		}
	
	}

	public void playHumanSound(int soundEffectID)
	{
		// Human sounds are skipped while any effect is playing and outside the scene at build
		// index 3. IDs 0, 1 and any unlisted ID play nothing.
		if(gamePlayEffectsSource.isPlaying)
		{
			return;
		}
		
		if(Application.loadedLevel != 3)
		{
			return;
		}

		switch (soundEffectID) 
		{
			case 0:
				break;
			case 1:
				break;
			case Constants.maleScreamSound:
				gamePlayEffectsSource.PlayOneShot(maleScreamSound);
				break;
			case Constants.ShotGunFireSound:
				gamePlayEffectsSource.PlayOneShot(shotGunFire);
				break;
			default:
				break;
		}

	}

	public void playAnimalSound(int soundEffectID)
	{
		// Animal IDs 0, 1 and 3 play sheep, deer and chicken clips only when the effects source is
		// idle. ID 2 plays nothing.
		switch (soundEffectID) 
		{
			case 0:
				if(!gamePlayEffectsSource.isPlaying)
					gamePlayEffectsSource.PlayOneShot(sheep);
				break;
			case 1:
				if(!gamePlayEffectsSource.isPlaying)
					gamePlayEffectsSource.PlayOneShot(deer);
				break;
			case 2:
				break;
			case 3:
				if(!gamePlayEffectsSource.isPlaying)
					gamePlayEffectsSource.PlayOneShot(chicken);
				break;
			default:
				break;
		}
		
	}
	
	public void PlaySound()
	{
		switch (SingeltonBase<GameManager>.Instance.GetSoundState()) {
		case GameManager.SoundState.BUTTONCLICKSOUND:
			ButtonClickSound();
			break;
		case GameManager.SoundState.MUTESOUND:
			MuteSound ();
			break;
		case GameManager.SoundState.UNMUTESOUND:
			UnMuteSound ();
			break;
		case GameManager.SoundState.MUTEMUSIC:
			MuteMusic ();
			break;
		case GameManager.SoundState.UNMUTEMUSIC:
			UnMuteMusic ();
			break;
		case GameManager.SoundState.PLAYERATTACKSOUND:
			gamePlayEffectsSource.PlayOneShot(attackSound);
			break;
		case GameManager.SoundState.WATERSPLASHSOUND:
			gamePlayEffectsSource.PlayOneShot(waterSplashSound);
			break;
		case GameManager.SoundState.BIRDFLEW:
			gamePlayEffectsSource.PlayOneShot(birdsFlewSound);
			break;
		case GameManager.SoundState.SCREAMSOUND:
			// The scream is assigned as the clip and started with Play, so isPlaying can detect it
			// and overlapping screams are not stacked.
			if(!gamePlayEffectsSource.isPlaying)
			{
				gamePlayEffectsSource.clip = screamSound;
				gamePlayEffectsSource.Play();
			}
			break;
		case GameManager.SoundState.HITSOUND:
			// The integer overload of Random.Range excludes its upper bound, so any index in
			// hitSound can be picked.
			gamePlayEffectsSource.PlayOneShot(hitSound[Random.Range(0,hitSound.Length)]);
			break;
		case GameManager.SoundState.LEVELCOMPLETIONSOUND:
			gamePlayEffectsSource.PlayOneShot(levelCompleteSound);
			break;
		case GameManager.SoundState.LEVELFAIL:
			gamePlayEffectsSource.PlayOneShot(levelFailSound);
			break;
		case GameManager.SoundState.GRABEATSOUND:
			gamePlayEffectsSource.PlayOneShot(grabEatSound);
			break;
		}
	}

	public void setGameLevelSounds(GameManager.SoundState soundState)
	{
		if(soundState == GameManager.SoundState.MENUSOUND)
		{
			PlayMenuBGSound();
		}
		else if(soundState == GameManager.SoundState.GAMEPLAYSOUND)
		{
			PlayGamePlaySound();
		}
	}

	private void ButtonClickSound()
	{
		gamePlayEffectsSource.PlayOneShot(buttonClickSound);
	}
	/// <summary>
	/// This mutes the effect and background sources but leaves the music source on this object
	/// playing.
	/// </summary>
	private void MuteSound()
	{
		BackgroundSoundSource.mute = true;
		gamePlayEffectsSource.mute = true;
		runSoundSource.mute = true;
		healthSoundSource.mute = true;
	}

	private void UnMuteSound()
	{
		BackgroundSoundSource.mute = false;
		gamePlayEffectsSource.mute = false;
		runSoundSource.mute = false;
		healthSoundSource.mute = false;
	}

	/// <summary>
	/// Mutes this object's music source as well as everything MuteSound mutes.
	/// </summary>
	public void MuteMusic()
	{
		GetComponent<AudioSource>().mute = true;
		MuteSound ();
	}

	public void UnMuteMusic()
	{
		GetComponent<AudioSource>().mute = false;
		UnMuteSound ();
	}

	/// <summary>
	/// Leaves gamePlayEffectsSource audible while every other source is muted.
	/// </summary>
	public void muteMusicExceptEffectSource()
	{
		GetComponent<AudioSource>().mute = true;
		BackgroundSoundSource.mute = true;
		runSoundSource.mute = true;
		healthSoundSource.mute = true;

	}

	private void PlayMenuBGSound()
	{
		GetComponent<AudioSource>().clip = menuBGSound;
		GetComponent<AudioSource>().Play ();
	}

	private void PlayGamePlaySound()
	{
		GetComponent<AudioSource>().clip = gamePlayBGSound;
		GetComponent<AudioSource>().Play ();
	}

	public void playRunSound()
	{
		runSoundSource.clip = runSound;
		runSoundSource.Play();
	}

	public void playHealthSound()
	{
		// The health loop is started only when it is not already running, so repeated calls do not
		// restart it.
		if(!healthSoundSource.isPlaying)
		{
			healthSoundSource.Play();
		}
	}

	public void stopHealthSound()
	{
		healthSoundSource.Stop();
	}

	public void playSwimSound()
	{
		// The swim sound fires only when the clip is not already swimSound. playRunSound resets
		// the clip, which lets swimming trigger again afterwards.
		if(runSoundSource.clip != swimSound)
		{
			runSoundSource.clip = swimSound;
			runSoundSource.PlayOneShot(swimSound);
		}
	}

	public void stopRunSound()
	{
		runSoundSource.Stop();
	}

	public void PlayStarSound()
	{
		gamePlayEffectsSource.PlayOneShot(starSound);
	}
}
