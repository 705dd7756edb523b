/*
 * Base for self-propelled movers: Start applies startDirect and attaches a Trail effect. Stop
 * turns a halt into a bounce, so the object keeps moving back and forth between obstacles.
 */
using UnityEngine;

public class AutoMoving : MovingController {
	
	protected MovingController moveObj;
	public DIRECTION startDirect;
	void Start(){
		direct = startDirect;
		ChangeDirection(direct);
		
		//	make trail for box
		GameObject effect = Instantiate(Resources.Load("Trail"), 
			transform.position, 
			Quaternion.identity) as GameObject;
		effect.transform.parent = transform;
	}
	public override void DoUpdate(){
		base.DoUpdate();
	}
	
	//other present other object
	public virtual void OnTriggerEnter2D(Collider2D other){
		
		//	stop when meet wall	
		if(other.tag == "Untagged" 
			|| other.tag == "box" 
			|| other.tag == "destructable"){
			// Any wall, box or destructable tag triggers Stop, which reverses the mover.
			Stop();
		}
		
		
	}
	public override void Stop(){
		//	when stop make opposite direction
		base.Stop();
		// Negating the velocity after base.Stop sends the object the other way; UpdateDirection
		// then brings direct in line with the new velocity.
		velociy = velociy * (-1);
		UpdateDirection();
		state = STATE.MOVE;
		
	}
	
	public virtual void OnTriggerExit2D(Collider2D other){
		
	}
	public virtual void OnTriggerStay2D(Collider2D other){
	}
}
