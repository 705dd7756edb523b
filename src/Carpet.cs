/*
 * Lets clr cross water: entering water disables its collider, and Update turns it back on once clr
 * has left that grid cell.
 */
using UnityEngine;
using System.Collections.Generic;
public class Carpet : MonoBehaviour {

	List<Transform> listWater;
	public MovingController clr;
	
	void Start(){
		listWater = new List<Transform>();
	}
	void Update(){
		//	hide the section of water 
		
		for(int i=0; i<listWater.Count; i++){
			if(!MovingController.GetIndex(listWater[i].position).Compare(clr.GetIndex())){
				listWater[i].GetComponent<Collider2D>().enabled = true;
				// The i-- offsets the shift after RemoveAt; removing A from [A, B] at i = 0 makes
				// i = -1, so the next pass checks B at 0.
				listWater.RemoveAt(i);
				i--;
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "water"){
			listWater.Add(other.transform);
			other.GetComponent<Collider2D>().enabled = false;
			
		}
	}
}
