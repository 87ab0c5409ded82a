/*
 * Controls the menu music and three in-game tracks, which are children of gameMusicObj and are
 * switched by activating or deactivating their GameObjects. Each frame the in-game tracks' pitch
 * follows the player speed, and any child whose AudioSource has stopped is deactivated. Both start
 * methods first deactivate every track, so a single track is switched on at a time.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour {

	public GameLogic gameLogicObj;
	public GameObject gameMusicObj;
	public GameObject musicMenu;
	public GameObject musicGame1;
	public GameObject musicGame2;
	public GameObject musicGame3;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		float playerSpeed=gameLogicObj.playerSpeed;
		// Pitch is 0.9 plus 0.2 times speed; for example, speed 0 gives 0.9 and speed 1 gives 1.1.
		musicGame1.GetComponent<AudioSource>().pitch = 0.9f+(playerSpeed*0.2f);
		musicGame2.GetComponent<AudioSource>().pitch = 0.9f+(playerSpeed*0.2f);
		musicGame3.GetComponent<AudioSource>().pitch = 0.9f+(playerSpeed*0.2f);
		updateMusic();
	}
	
	
	
	
	public void playStopMusic(GameObject sound, bool isPlay, float delay=0.0f) {
		// Music must be on (musicIsOn == 1); otherwise the track is deactivated whatever isPlay
		// says.
		if (gameLogicObj.musicIsOn==1) {
			// A track that is already playing is deactivated first, so the SetActive below
			// switches it off and back on.
			if (isPlay&&sound.GetComponent<AudioSource>().isPlaying) {
				 sound.SetActive(false);
			}
					
			// With a delay, the track is activated and scheduled with PlayDelayed even when isPlay
			// is false.
			if (delay==0.0f) {
				 sound.SetActive(isPlay);
			}
			else {
				 sound.SetActive(true);
	  			 sound.GetComponent<AudioSource>().PlayDelayed(delay);
			}
		}
		else {
			 sound.SetActive(false);
		}
	}
	
	
	public void muteMusic( bool mute ) {
		foreach (Transform sound in gameMusicObj.transform){
			sound.gameObject.GetComponent<AudioSource>().mute=mute;
		}
	}	
	
	public void musicOff() {
		foreach (Transform sound in gameMusicObj.transform){
			sound.gameObject.SetActive(false);
		}
	}
	
	public void updateMusic() {
		foreach (Transform sound in gameMusicObj.transform){
			if (!sound.gameObject.GetComponent<AudioSource>().isPlaying) {
			    sound.gameObject.SetActive(false);
			}
		}
	}

	
	public void startLevelMusic() {			// random!
		musicOff();
		// The integer Random.Range excludes its upper bound, so 0, 1 and 2 each pick one of the
		// three tracks.
		int starter=Random.Range(0,3);
		if (starter==0) {
			playStopMusic(musicGame1, true, 0f);
		} else
		if (starter==1) {
			playStopMusic(musicGame2, true, 0f);
		} else {
			playStopMusic(musicGame3, true, 0f);			
		}
	}	
	
	
	public void startMainMenuMusic(bool isPlay) {
		// Does nothing while the menu track is already active, so repeated calls don't restart it.
		if (!musicMenu.activeInHierarchy) {
			musicOff();
			playStopMusic(musicMenu, isPlay, 0f);
		}
	}
}
