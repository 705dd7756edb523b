/*
 * Adds collision rules for a boom piece to the shared grid mover. It stops on untagged colliders,
 * on a blue brick directly ahead, and in water. Hitting a destructable destroys both objects and
 * spawns two pooled explosions. Player hits and other movers either hand over motion or halt both.
 */
using UnityEngine;
using PathologicalGames;
public class MovingBoom : MovingController {

	void OnCollisionEnter2D(Collision2D coll) {
		//! check tag
		if(coll.transform.tag=="Untagged"){
			//! Module collider
			Stop();
		}
		else if(coll.transform.tag=="blue_brick"){
			// Stops only for a brick in the cell just ahead: at (3,2) moving RIGHT, only a brick
			// at (4,2) counts.
			if(NextIndex().Compare (GetIndex (coll.rigidbody.position))){
				Stop();
			}
		}
		else if(coll.transform.tag=="destructable"){
			Destroy(coll.gameObject);
			Destroy(this.gameObject);
			
			Transform fxObj = PoolManager.Pools["Game"].Spawn("Boom_Explode");
			fxObj.position = transform.position - Vector3.forward * 5;
			fxObj = PoolManager.Pools["Game"].Spawn("Boom_Explode");
			fxObj.position = coll.transform.position - Vector3.forward * 5;
			AudioManager.instance.PlaySound("explosion");
		}
		//! Vien mode voi nguoi choi
		else if(coll.transform.tag=="player"){
			//! neu vien mode chinh la moveMode cua nguoi choi thi se ko co % gi ca
			if(PlayerController.instance.state == STATE.MOVE && state != STATE.MOVE){
				PlayerController.instance.Stop();
				// A moving player pushes an idle boom, which takes over the player's direction.
				ChangeDirection(PlayerController.instance.direct);
			}else{
				//! neu ko thi dung lai
				PlayerController.instance .Stop();
				Stop();
			}
		}
		else if(coll.transform.tag=="moving_boom"||coll.transform.tag=="ball"||coll.transform.tag=="box"){
			//! chi mode gioi han moi dat moi
			if(state == STATE.IDLE){
				// The mover that handed its motion over marks this one in objTouch; that mark
				// makes this one skip its next contact once and clear the mark.
				if(objTouch != null){
					objTouch = null;
					return;
				}
				else{
					MovingController controller = coll.gameObject.GetComponent<MovingController>();
					if(controller.state == STATE.MOVE){
						ChangeDirection(controller.direct);
						controller.Stop();
						controller.objTouch = this;
					}
					
				}
			}
			else if(state == STATE.MOVE){
				MovingController controller = coll.gameObject.GetComponent<MovingController>();
				if(controller.state == STATE.MOVE){
					//! stop 2 obj
					controller.Stop();
					Stop();
				}
			}
		}
	}
	public override void OnTriggerEnter2D(Collider2D other) {
		base.OnTriggerEnter2D(other);
	}
	void OnTriggerStay2D(Collider2D other) {
		if(other.tag =="blue_brick"){
			if(NextIndex().Compare (GetIndex (other.GetComponent<Rigidbody2D>().position))){
				Stop();
			}
		}
		if(other.tag == "water"){
			// Sinks only when the boom's rounded cell equals the water's cell, then disables both
			// colliders so neither triggers again.
			if(this.GetIndex().Compare (GetIndex(new Vector2(other.transform.position.x,other.transform.position.y)))){
				Stop();
				this.GetComponent<Collider2D>().enabled =false;
				other.GetComponent<Collider2D>().enabled = false;
				AudioManager.instance.PlaySound("water");
				transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
			}
		}
	}
	void OnTriggerExit2D(Collider2D other) {
		if(other.tag == "corner_right" || other.tag == "corner_down"){
			// Clearing this lets the next corner tag set a fresh direction, because the base sets
			// it only while it is zero.
			cornerDirect = Vector2.zero;
		}
	}
}
