using UnityEngine;

public class ControlWind : MonoBehaviour {

	void OnSwitchOn(){
		//	find all element in screen
		WindMaker[] windArrs = FindObjectsOfType<WindMaker>();
		// Each press flips every wind maker and resets the other wind levers' images.
		for(int i=0; i<windArrs.Length; i++){
			windArrs[i].TurnOn(!windArrs[i].isTurnOn);
		}
		
		ControlWind[] arrs = FindObjectsOfType<ControlWind>();
		
		for(int i=0; i<arrs.Length; i++){
			if(arrs[i] != this){
				//Change image when turn on
				arrs[i].Depress();
			}
		}
	}
	void OnSwitchOff(){}
	
	//change image back wind switch into image not on
	public void Depress(){
		GetComponent<GameLever>().DePress();
	}
}
