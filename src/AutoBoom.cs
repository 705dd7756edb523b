/*
 * Explodes on trigger contact: a player hit calls game over; a moving_boom hit removes both bombs.
 * Each explosion is taken from the Game pool and placed 5 units lower on z.
 */
using UnityEngine;
using PathologicalGames;
public class AutoBoom : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "player"){
			GameManager.instance.ShowGameOver();
			// Unity destroys the object at the end of the frame, so transform.position is still
			// valid on the following lines.
			Destroy(gameObject);
			//	spawn effect boom
			Transform tran = 
				PoolManager.Pools["Game"].Spawn("Boom_Explode");
			tran.position = transform.position - Vector3.forward * 5;
			
			//	sound boom
			AudioManager.instance.PlaySound("explosion");
			
		}else if(other.tag == "moving_boom"){
			Destroy(other.gameObject);
			Destroy(gameObject);
			//	spawn effect boom
			Transform tran = 
				PoolManager.Pools["Game"].Spawn("Boom_Explode");
			tran.position = transform.position - Vector3.forward * 5;
			
			//	spawn effect mon boom
			tran = 
				PoolManager.Pools["Game"].Spawn("Boom_Explode");
			tran.position = other.transform.position - Vector3.forward * 5;
			
			
			//	sound boom
			AudioManager.instance.PlaySound("explosion");
			
		}
	}
	
	void OnTriggerStay2D(Collider2D other){
		
	}
	void OnTriggerExit2D(Collider2D other){
		
	}
}
