/*
 * Persistent audio switchboard: Awake loads the background and sound flags from PlayerPrefs,
 * defaulting to 1 (on), and every play request passes through these flags before reaching
 * MasterAudio.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager instance;
	public int isPlayBG = 1;
	public int isPlaySound = 1;
	void Awake(){
		instance = this;
		isPlayBG = PlayerPrefs.GetInt("BG", 1);
		isPlaySound = PlayerPrefs.GetInt("Sound", 1); 
		DontDestroyOnLoad(gameObject);
	}
	public void DisableSound(){
		PlayerPrefs.SetInt("BG", 0);
		PlayerPrefs.SetInt("Sound", 0);
		isPlayBG = 0;
		isPlaySound = 0;
		
		//	Turn off when play game
		StopSound("bg_game");
	}
	public void EnableSound(){
		PlayerPrefs.SetInt("BG", 1);
		PlayerPrefs.SetInt("Sound", 1);
		isPlayBG = 1;
		isPlaySound = 1;
		
		//	turn on when playgame
		PlaySound("bg_game");
	}
	public void ChangeBGMusic(){
		// Abs(x - 1) flips the flag: 1 gives 0, and 0 gives Abs(-1) = 1.
		isPlayBG = Mathf.Abs(isPlayBG -1);
		PlayerPrefs.SetInt("BG", isPlayBG);
	}
	public void ChangeSoundMusic(){
		isPlaySound = Mathf.Abs(isPlaySound -1);
		PlayerPrefs.SetInt("Sound", isPlaySound);
	}
	public void PlayBG(string soundName){
		if(isPlayBG == 1){
			MasterAudio.PlaySound(soundName);
		}
	}
	public void PlaySound(string  soundName){
		if(isPlaySound == 1){
			MasterAudio.PlaySound(soundName);
		}
		
	}
	public void StopSound(string soundName){
		// Not gated by any flag, so sounds can always be stopped.
		MasterAudio.StopAllOfSound(soundName);
	}
}
