using UnityEngine;
using PathologicalGames;

/// <summary>
/// Box pushed by the player. It stops at walls, other boxes and destructables, and passes its
/// motion to balls or bombs it hits.
/// </summary>
public class BoxScript : MovingController {

	/// <summary>
	/// The player's controller while touching the box, so stopping the box also stops the player.
	/// </summary>
	MovingController player;
	
	//hit something
	void OnCollisionEnter2D(Collision2D coll){
		//	stop when meet wall or other destructable object
		if(coll.transform.tag == "Untagged"
			//Box is other moving controll
			|| coll.transform.tag == "destructable"
			|| coll.transform.tag == "box"){
			Stop();
		}
		else if(coll.transform.tag == "blue_brick"){
			//	move to next index then stop
			if(NextIndex().Compare(GetIndex(coll.rigidbody.position))){
				Stop();
			}
		}
		else if (coll.transform.tag == "player"){
			//	box change direction when player touch
			player = PlayerController.instance.GetComponent<MovingController>();
			// The box takes the player's direction. Each redirect replays the "rock" sound through
			// ChangeDirection.
			ChangeDirection(PlayerController.instance.direct);
		}else if(coll.transform.tag == "moving_boom"	//	for collise between movin g object
			|| coll.transform.tag == "ball"){
			if(state == STATE.MOVE){
				// Hands its direction to the hit object, then stops.
				coll.gameObject.GetComponent<MovingController>().ChangeDirection(direct);
				Stop();
			}
		}
	}
	
	
	public override void ChangeDirection(DIRECTION pDirect){
		
		base.ChangeDirection(pDirect);
		
	//	sound for box moving
		AudioManager.instance.PlaySound("rock");
	}

	//back old direction when no player
	void OnCollisionExit2D(Collision2D coll){
		// Cleared on leaving the player, so only a player still pressing is stopped along with the
		// box.
		if(coll.transform.tag == "player"){
			player = null;
		}
	}
	
	public override void Stop(){
		
		base.Stop();
		
		//	also stop between  box related player
		if(player != null){
			player.Stop();
		}
		AudioManager.instance.StopSound("rock");
	}
	
	public override void OnTriggerEnter2D(Collider2D other){
		
		base.OnTriggerEnter2D(other);
		// Halts on a bomb trigger after the base handling.
		if(other.tag == "auto_boom"){
			Stop();
		}
	}
	
	//	for move to next index if meeting block
	void OnTriggerStay2D(Collider2D other){
		//	for blue brick
		if(other.tag == "blue_brick"){
			if(NextIndex().Compare(GetIndex(other.GetComponent<Rigidbody2D>().position))){
				Stop();
			}
		}
		
		//	for water
		if(other.tag == "water"){
			// Sinks only when its own cell equals the water cell. Disabling both colliders ends
			// further contacts.
			if(GetIndex().Compare(GetIndex(
				new Vector2(other.transform.position.x, other.transform.position.y)))){
				Stop();
				GetComponent<Collider2D>().enabled = false;
				other.GetComponent<Collider2D>().enabled = false;
				GetComponent<tk2dSpriteAnimator>().Play();
				AudioManager.instance.PlaySound("water");
			}
		}
	}
	//for keep direction when running it will ignore requiremnent,
	//after done it make back
	void OnTriggerExit2D(Collider2D other){
		if(other.tag == "corner_right" || other.tag == "corner_down"){
			
			// Drops the corner steering on leaving a corner tile.
			cornerDirect = Vector2.zero;
		}
	}
}
