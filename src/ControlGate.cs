/*
 * Opens the gate on OnSwitchOn and closes it again on OnSwitchOff.
 */
using UnityEngine;

public class ControlGate : MonoBehaviour {
				
	//this object is gate
	public GameObject gate;
	void OnSwitchOn(){
		gate.SetActive(false);
		
		AudioManager.instance.PlaySound("gate");
	}
	void OnSwitchOff(){
		gate.SetActive(true);
	}
}
