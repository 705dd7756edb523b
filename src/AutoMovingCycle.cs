/*
 * Replaces the bounce with a turn: on Stop the mover snaps to the grid and moves off in the next
 * direction of a down-left-up-right cycle.
 */
using UnityEngine;

public class AutoMovingCycle : AutoMoving {
	
	public override void Stop(){
		
		// base.Stop is not called, so the AutoMoving reversal does not run here.
		state = STATE.IDLE;
		// Rounding snaps to the nearest cell, for example (3.4, 2.6) becomes (3, 3).
		GetComponent<Rigidbody2D>().position = new Vector2(Mathf.RoundToInt(GetComponent<Rigidbody2D>().position.x), 
		                                                   Mathf.RoundToInt(GetComponent<Rigidbody2D>().position.y));
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
	
		//	change new direction
		switch(direct){
		// The cycle is DOWN to LEFT to UP to RIGHT and back to DOWN.
		case DIRECTION.DOWN: ChangeDirection(DIRECTION.LEFT); break;											
		case DIRECTION.LEFT: ChangeDirection(DIRECTION.UP); break;
		case DIRECTION.RIGHT: ChangeDirection(DIRECTION.DOWN); break;
		case DIRECTION.UP: ChangeDirection(DIRECTION.RIGHT); break; 
	
	}
	}
	
	//something touch it
	public override void OnTriggerEnter2D(Collider2D other){
		base.OnTriggerEnter2D(other);
		
		
	}
	public override void OnTriggerExit2D(Collider2D other){
		base.OnTriggerExit2D(other);
	}
}
