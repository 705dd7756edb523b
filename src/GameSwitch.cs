using UnityEngine;

public class GameSwitch : MonoBehaviour {

	public tk2dSprite spr;

	//	a piece on the switch turns it on, leaving turns it off
	void OnTriggerEnter2D(Collider2D other){
		if(other.GetComponent<MovingController>() != null){
			SendMessage("OnSwitchOn");
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.GetComponent<MovingController>() != null){
			SendMessage("OnSwitchOff");
		}
	}
}
