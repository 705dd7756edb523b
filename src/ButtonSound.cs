/*
 * Menu sound button whose sprite follows the background flag. Each click switches all audio on or
 * off.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour {

	public UISprite spr;
	void Start(){
		if(AudioManager.instance.isPlayBG == 0){
			spr.spriteName = "Sound1";
		}
	}
	//change sound in menu
	public void OnSoundClick(){
		// Only isPlayBG is tested, although Disable/EnableSound change both flags.
		if(AudioManager.instance.isPlayBG == 1){
			AudioManager.instance.DisableSound();
			spr.spriteName = "Sound1";
		}else{
			AudioManager.instance.EnableSound();
			spr.spriteName = "Sound";
		}
	}
}
