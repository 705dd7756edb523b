/*
 * AutoMoving brick that also bounces off the MovingController it last touched, once that
 * controller occupies the cell ahead.
 */
using UnityEngine;

public class BlueBrickMove : AutoMoving {
	
	public override void DoUpdate(){
		base.DoUpdate();
		//	make for blue brick not stop when another running this 
		if(moveObj != null){
			// Stop here goes through AutoMoving.Stop, so the brick reverses instead of entering
			// that cell.
			if(moveObj.GetIndex().Compare(NextIndex())){
				Stop();
			}
		}else{
			state = STATE.MOVE;
		}
	}
	public override void OnTriggerEnter2D(Collider2D other){
		base.OnTriggerEnter2D(other);
		
		MovingController clr = other.GetComponent<MovingController>();
		if(clr != null){
			moveObj = clr;
		}
	}
	public override void OnTriggerExit2D(Collider2D other){
		MovingController clr = other.GetComponent<MovingController>();
		if(clr != null){
			// Clears the reference only when the controller that leaves is the tracked one.
			if(moveObj == clr){
				moveObj = null;
			}
		}
	}
}
