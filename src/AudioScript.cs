/*
 * Plays the game's music and sound effects. Awake adds one AudioSource per assigned clip to this
 * GameObject, and other scripts call the public methods to play them. The sources exist only after
 * Awake runs, so those methods must not be called earlier.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {


	public AudioClip bgMusic;
	public AudioClip buttonClick;
	public AudioClip Crash;
	public AudioClip GetCoin;
	public AudioClip Jump;
	public AudioClip magnet;
	public AudioClip boost;
	  
	private AudioSource bgMusicAudioSource;
	private AudioSource buttonClickSource;
	private AudioSource CrashSource;
	private AudioSource JumpSource;
	private AudioSource GetcoinSource;

	private AudioSource magnetSource;
	private AudioSource boostSource;


	// Use this for initialization
	void Start () {



	}

	/// <summary>
	/// Each call adds a new AudioSource component and sets it from the arguments, so calling it
	/// again adds another source instead of reusing one.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol){
		AudioSource newAudioSource =  gameObject.AddComponent<AudioSource>();
		newAudioSource.clip = clip;
		newAudioSource.loop = loop;
		newAudioSource.playOnAwake = playAwake;
		newAudioSource.volume = vol;
		return newAudioSource;
	}
	
	
	void Awake(){
		// Only the music loops and plays on awake, at half volume; the effects stay silent until
		// they are played.
		bgMusicAudioSource = getAudioSource(bgMusic, true, true, 0.5f); 
		buttonClickSource = getAudioSource(buttonClick, false, false, 1f);
		CrashSource = getAudioSource(Crash, false, false, 1f);
		JumpSource = getAudioSource(Jump, false, false, 1f);
		GetcoinSource = getAudioSource(GetCoin, false, false, 1f);
		
		magnetSource = getAudioSource(magnet, false, false, 1f);
		boostSource = getAudioSource(boost, false, false, 1f);
	}
	

	/// <summary>
	/// Only -1 (play) and -2 (stop) do anything; any other value is ignored.
	/// </summary>
	public void playMusic(int command){

		if(command == -1)
		{
			bgMusicAudioSource.Play();
		}
		if(command == -2)
		{
			bgMusicAudioSource.Stop();
		}
		
	}

	public void playButtonClickSound(){
		buttonClickSource.Play();
	} 

	public void PlayCrashSound(){
		CrashSource.Play();
	} 
	public void PlayJumpSound(){
		JumpSource.Play();
	} 
	public void PlayCoinSound(){
		GetcoinSource.Play();
	}

	public void PlayMagnetSound(){
		magnetSource.Play();
	}
	public void PlayBoostSound(){
		boostSource.Play();
	}
}
