using UnityEngine;

public class ControlSwitch : MonoBehaviour {
	
	/// <summary>
	/// Colour links this switch to OnDirect arrows of the same colour and picks its button sprite.
	/// </summary>
	public OnDirect.DIRIECT_TYPE color;
	public enum ACTION_TYPE{ REVERSE, DEACTIVE}
	
	//switch control arrow by color
	public ACTION_TYPE actionType;

	// Use this for initialization
	void Start () {
	
		//set image object
		GameSwitch swt = GetComponent<GameSwitch>();
		switch(color){
		case OnDirect.DIRIECT_TYPE.RED: swt.spr.SetSprite("bt_red"); break;
		case OnDirect.DIRIECT_TYPE.YELLOW: swt.spr.SetSprite("bt_yellow"); break;
		case OnDirect.DIRIECT_TYPE.BLUE: swt.spr.SetSprite("bt_blue"); break;
		case OnDirect.DIRIECT_TYPE.GREEN: swt.spr.SetSprite("bt_green"); break;
		}
		
	}
	
	void OnSwitchOn(){
		
		// Searches the whole scene on each press. Every arrow of this colour is reversed or
		// deactivated. Switching off does nothing.
		OnDirect[] arrs = FindObjectsOfType<OnDirect>();
		//find all element and it has this color then change
		for(int i=0; i<arrs.Length; i++){
			
			if(arrs[i].color == color){
				switch(actionType){
				case ACTION_TYPE.REVERSE: arrs[i].Reverse(); break;
				case ACTION_TYPE.DEACTIVE: arrs[i].Deactive(); break;
				}
			}
		}
		AudioManager.instance.PlaySound("button");
	}
	void OnSwitchOff(){
		
		
	}
}
