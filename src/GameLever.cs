using UnityEngine;

public class GameLever : MonoBehaviour {

	public tk2dSprite spr;

	//	each piece that touches it presses it
	void OnTriggerEnter2D(Collider2D other){
		if(other.GetComponent<MovingController>() != null){
			spr.SetSprite("lever1");
			SendMessage("OnSwitchOn");
		}
	}
	//	show released
	public void DePress(){
		spr.SetSprite("lever");
	}
}
