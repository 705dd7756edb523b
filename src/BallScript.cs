using UnityEngine;
using PathologicalGames;
/// <summary>
/// Ball rolls until a wall, destructable, another mover or water stops it. A still ball hit by the
/// moving player takes the player's direction.
/// </summary>
public class BallScript : MovingController {
	void OnCollisionEnter2D(Collision2D coll){
		//	move to next inde or wall to stop
		if(coll.transform.tag == "Untagged"
			//Box is other moving controll
			|| coll.transform.tag == "destructable"){
			Stop();
		}else if(coll.transform.tag == "blue_brick"){
			//	move to next index then stop
			if(NextIndex().Compare(GetIndex(coll.rigidbody.position))){
				Stop();
			}
		}else if(coll.transform.tag == "player"){
			//	player moving and ball not moving-> ball will follow player
			if(PlayerController.instance.state == STATE.MOVE 
				&& state != STATE.MOVE){
				// The player stops and hands its direction to the ball.
				PlayerController.instance.Stop();
				ChangeDirection(PlayerController.instance.direct);
			}else{			//	player not moving or both moving -> stop
				PlayerController.instance.Stop();
				Stop();
			}
		}else if(coll.transform.tag == "moving_boom"
			|| coll.transform.tag == "ball"
			|| coll.transform.tag == "box"){		
			
			//	make for collide moving controller between  each other
			if(state == STATE.IDLE){
				
				// Set when this ball passed its direction to another mover. The next contact only
				// clears it, so the same hit is not handled twice.
				if(objTouch != null){
					objTouch = null;
				}else{
					//	hit and change the its direction
					MovingController clr = coll.gameObject.GetComponent<MovingController>();
					if(clr.state == STATE.MOVE){
						ChangeDirection(clr.direct);	
						clr.Stop();
						// Marks the other mover, so its own collision handler ignores the return
						// hit.
						clr.objTouch = this;		
					
					}
				}
			}
			else if(state == STATE.MOVE){
				MovingController clr = coll.gameObject.GetComponent<MovingController>();
				// Two moving objects that meet both stop.
				if(clr.state == STATE.MOVE){
					clr.Stop();
					Stop();
				}
		}
		}
	}
	
	//when touch object it will stop for move to next index
	//section for object touch it and stop
	public override void OnTriggerEnter2D(Collider2D other){
		
		base.OnTriggerEnter2D(other);
	}
	
	void OnTriggerStay2D(Collider2D other){
		//	for blue brick
		if(other.tag == "blue_brick"){
			if(NextIndex().Compare(GetIndex(other.GetComponent<Rigidbody2D>().position))){
				Stop();
			}
		}
		
		//	for water
		if(other.tag == "water"){
			// Sinks only once its own cell equals the water cell. Disabling both colliders keeps
			// the pair out of further contacts.
			if(GetIndex().Compare(GetIndex(
				new Vector2(other.transform.position.x, other.transform.position.y)))){
				Stop();
				GetComponent<Collider2D>().enabled = false;
				other.GetComponent<Collider2D>().enabled = false;
				AudioManager.instance.PlaySound("water");
				GetComponent<tk2dSpriteAnimator>().Play();
				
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
