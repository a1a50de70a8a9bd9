/*
 * Keeps one persistent player for interface sounds and music. The first instance registers itself
 * in Globals and survives scene loads, and later copies destroy themselves. One-shot effects play
 * through the object's own AudioSource, scaled by SoundVolume. Menu and level music use two
 * separate sources, and the play methods switch between them so only one runs.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	static SoundManager instance = null;
	
	public AudioClip mouseUpSound;
	public AudioClip buildEffect;
	public AudioClip waveAlarm;
	public AudioClip enemyEscaped;
	public AudioClip airDown;
	public AudioClip dirigibleDown;
	public AudioClip victory;
	public AudioClip defeat;
	
	public AudioSource levelAudio;
	public AudioSource menuAudio;
		
	
	float soundVolume = 1f;
	float musicVolume = 1f;
	
	public static SoundManager Instance { get { return instance; } }
	
	public float SoundVolume 
	{
		get 
		{
			return soundVolume;
		}
		
		set 
		{
			soundVolume = value;
		}
	}
	
	public float MusicVolume 
	{
		get 
		{
			return musicVolume;
		}
		
		set 
		{
			musicVolume = value;
			// Level music is kept at three quarters of the music volume, so 0.8 gives 0.6, while
			// the menu track uses the full value.
			levelAudio.volume = musicVolume*0.75f;
			menuAudio.volume = musicVolume;
		}
	}
	
	void Awake() 
	{
		// Any later copy destroys itself before touching instance, so Instance and Globals keep
		// pointing at the first one.
		if(Globals.Instance.soundManager != null) 
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this);
		// Pan level 0 plays the one-shots as 2D sound, independent of where the listener is.
		audio.panLevel = 0;
		
		Globals.Instance.soundManager = this;	
	}
	            
	public void PlayMouseUpSound() 
	{
		audio.PlayOneShot(mouseUpSound, SoundVolume);
	}
	
	public void PlayBuildEffectSound() 
	{
		audio.PlayOneShot(buildEffect, SoundVolume);
	}	
	
	public void PlayWaveAlarmSound() 
	{
		// The alarm plays at 35% of the effect volume.
		audio.PlayOneShot(waveAlarm, SoundVolume*0.35f);
	}
	
	public void PlayAirDownSound() 
	{
		audio.PlayOneShot(airDown, SoundVolume);
	}	
	
	public void PlayDirigibleDownSound() 
	{
		audio.PlayOneShot(dirigibleDown, SoundVolume);
	}
	
	public void PlayMenuAudio() 
	{
		levelAudio.Stop();
		menuAudio.Play();
	}
	
	public void PlayLevelAudio() 
	{
		menuAudio.Stop();
		levelAudio.Play();
	}	

	
	public void PlayVictorySound() 
	{	
		levelAudio.Stop();
		audio.PlayOneShot(victory, SoundVolume);
	}
	
	
	public void PlayDefeatSound() 
	{
		levelAudio.Stop();
		audio.PlayOneShot(defeat, SoundVolume);
	}
	
	public void StopMusic() 
	{ 
		levelAudio.Stop();
		menuAudio.Stop();
	}

	public void PlayEnemyEscapedSound()
	{	
		audio.PlayOneShot(enemyEscaped,SoundVolume);
	}
}
