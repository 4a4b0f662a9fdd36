/*
 * Plays music and sound effects through two AudioSources it adds to its own GameObject: a looping
 * one for music and one for one-shot effects. Other code reaches it through the EventHandler
 * events it subscribes to while enabled. The mute setting is stored as 0 or 1 in the PlayerPrefs
 * key Muted, so it persists between runs. Enum values are cast directly to array indices, so the
 * order of SoundEffects and MusicEffects must match the enums.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
	//------------------------------List of soundeffects available (Check manually if you need to add a file)------------------------------------------


	[Space(10)]
	public AudioClip[] SoundEffects;
	[Space(10)]

	public AudioClip[] MusicEffects;


	//--------------	
	[Space(10)]
	public float effectVolume = 0.5f;
	public float musicVolume = 0.5f;
	private AudioSource SoundeffectSource;
	private AudioSource newAudio;
	private AudioSource MusicSource;
	private int soundIndexInt;
	private int musicIndexInt;

	private void OnEnable(){
		// The sources are created only when the object has no AudioSource yet, and they must exist
		// before PlayMusic and InitialMuteState below use them.
		if(gameObject.GetComponent<AudioSource>() == null){        	      
			SoundeffectSource = addAudio(null, false, false, effectVolume);
			MusicSource = addAudio(null, true, false, musicVolume);
		} 	

		PlayMusic(Enums.MusicIndices.maintheme);
		EventHandler.OnTriggerSound += PlaySound;
		EventHandler.OnTriggerMusic += PlayMusic;
		EventHandler.OnTriggerSetMusicVolume += SetMusicVolume;
		EventHandler.OnToggleMute += ToggleMuteMusicAndSound;

		InitialMuteState();
	}

	private void OnDisable(){	
		EventHandler.OnTriggerSound -= PlaySound;
		EventHandler.OnTriggerMusic -= PlayMusic;
		EventHandler.OnTriggerSetMusicVolume -= SetMusicVolume;
		EventHandler.OnToggleMute -= ToggleMuteMusicAndSound;
	}

	AudioSource addAudio(AudioClip clip, bool loop, bool playAwake, float vol)
	{
	    newAudio = gameObject.AddComponent<AudioSource>();
	    newAudio.clip = clip;
	    newAudio.loop = loop;
	    newAudio.playOnAwake = playAwake;
	    newAudio.volume = vol;
	    return newAudio;
	} 

	void PlayMusic(Enums.MusicIndices musicIndex){	
		musicIndexInt = (int)musicIndex;
		// Requesting the track that is already assigned does nothing, so a repeated request does
		// not restart it.
		if(MusicSource.clip != MusicEffects[musicIndexInt]){			
			MusicSource.clip = MusicEffects[musicIndexInt];
			MusicSource.Play();
		}
	}

	void PlaySound(Enums.SoundIndices soundIndex){		
		soundIndexInt = (int)soundIndex;		
		// PlayOneShot lets effects overlap on the single source rather than cutting each other
		// off.
		SoundeffectSource.PlayOneShot(SoundEffects[soundIndexInt], effectVolume);		
	}


	void SetMusicVolume(float volume){
		MusicSource.volume = volume;
	}


	void InitialMuteState(){
		if(PlayerPrefs.GetInt("Muted") == 0){
			SoundeffectSource.mute = false;
			MusicSource.mute = false;
		}else if(PlayerPrefs.GetInt("Muted") == 1){
			SoundeffectSource.mute = true;
			MusicSource.mute = true;
		}
	}
	void ToggleMuteMusicAndSound(){
		// A stored value other than 0 or 1 matches neither branch, so the toggle changes nothing.
		if(PlayerPrefs.GetInt("Muted") == 0){
			PlayerPrefs.SetInt("Muted", 1);
			SoundeffectSource.mute = true;
			MusicSource.mute = true;
		}else if(PlayerPrefs.GetInt("Muted") == 1){
			PlayerPrefs.SetInt("Muted", 0);
			SoundeffectSource.mute = false;
			MusicSource.mute = false;
		}
	}

}
