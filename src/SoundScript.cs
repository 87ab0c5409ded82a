/*
 * Plays interface and effect sounds, either as one-shot clips through gameLogicObj.gameAudioSource
 * or by toggling child GameObjects under gameSoundsObj, and only while soundIsOn is 1. Update
 * deactivates every child whose AudioSource has stopped. muteSounds mutes or unmutes all children
 * except those named Positive and Negative.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {
	

	public GameLogic gameLogicObj;
	public GameObject gameSoundsObj;
	public GameObject audioButtonPositive;
	public GameObject audioButtonNegative;
	public GameObject audioButtonBack;
	public GameObject audioLevelSelect;
	public GameObject audioCrash;
	public GameObject audioAmbientCity;
	public GameObject audioRoadworks;
	public GameObject audioAmbientPeople;
	public GameObject audioNextStage;
	public AudioClip audioPickedUpBonus;
	public AudioClip audioHitScrape;
	public AudioClip audioVroomPassed;
	public AudioClip audioSkid;
	public bool pickupSoundPlayed=false;
	public bool bootSoundPlayed=false;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		updateSounds();
	}
	
	
	public void playOneShotSound(AudioClip clip, float vol=1.0f) {
		// With sound off the clip is skipped, not queued.
		if (gameLogicObj.soundIsOn==1) {
			gameLogicObj.gameAudioSource.GetComponent<AudioSource>().PlayOneShot(clip, vol);
		}
	}
	
	public void playStopSound(GameObject sound, bool isPlay, float delay=0.0f) {
		if (gameLogicObj.soundIsOn==1) {
			// With zero delay isPlay decides the object's state; with a delay the object is
			// activated and PlayDelayed is called even when isPlay is false.
			if (delay==0.0f) {
				sound.SetActive(isPlay);
			}
			else {
				sound.SetActive(true);
	  			sound.GetComponent<AudioSource>().PlayDelayed(delay);
			}
		}
		else {
			// With sound off the object is deactivated even for a play request.
			sound.SetActive(false);
		}
	}
	
	
	public void muteSounds( bool mute ) {
		foreach (Transform sound in gameSoundsObj.transform){
			// Children named Positive or Negative keep their current mute state.
			if (sound.gameObject.name=="Positive"||sound.gameObject.name=="Negative") {
			}
			else {
				sound.gameObject.GetComponent<AudioSource>().mute = mute;
			}
		}
	}
	
	public void soundsOff() {
		foreach (Transform sound in gameSoundsObj.transform){
			sound.gameObject.SetActive(false);
		}
	}		
	
	public void updateSounds() {
		foreach (Transform sound in gameSoundsObj.transform){
			// Finished sounds are deactivated each frame, so a later SetActive(true) from
			// playStopSound switches the object back on.
			if (!sound.gameObject.GetComponent<AudioSource>().isPlaying) {
			    sound.gameObject.SetActive(false);
			}
		}
	}
}
