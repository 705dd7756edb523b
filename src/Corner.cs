/*
 * Grid corner that lets movers in from its two named sides and turns them out through the other
 * one. On entry it stops a non-AutoMoving controller arriving any other way, so the corner acts as
 * a wall. While a controller stays inside, the turn happens only when the controller's cell index
 * matches the corner's. For DOWN_LEFT, moving UP becomes LEFT and moving RIGHT becomes DOWN. The
 * turned direction is no longer one of the accepted ones, so later stay frames leave the
 * controller alone.
 */
using UnityEngine;

public class Corner : MonoBehaviour {
	
	public enum CORNER_TYPE{ DOWN_LEFT, DOWN_RIGHT, UP_LEFT, UP_RIGHT}
	public CORNER_TYPE type;
	
	void Update(){
		
	}
	public virtual void OnTriggerEnter2D(Collider2D other){
		AutoMoving aobj = other.GetComponent<AutoMoving>();
		if(aobj != null){
			// AutoMoving objects skip the entry check, but OnTriggerStay2D still turns them.
			return;
		}
	
		MovingController clr = other.GetComponent<MovingController>();
		if(clr != null){
			switch(type){
			case CORNER_TYPE.DOWN_LEFT:
				// DOWN_LEFT accepts only UP and RIGHT; each case below allows its own pair the
				// same way.
				if(clr.direct != MovingController.DIRECTION.UP
				  && clr.direct != MovingController.DIRECTION.RIGHT){
					clr.Stop();
				}
				break;
			case CORNER_TYPE.DOWN_RIGHT:
				if(clr.direct != MovingController.DIRECTION.UP
				  && clr.direct != MovingController.DIRECTION.LEFT){
					clr.Stop();
				}
				break;
			case CORNER_TYPE.UP_LEFT:
				if(clr.direct != MovingController.DIRECTION.DOWN
				  && clr.direct != MovingController.DIRECTION.RIGHT){
					clr.Stop();
				}
				break;
			case CORNER_TYPE.UP_RIGHT:
				if(clr.direct != MovingController.DIRECTION.DOWN
				  && clr.direct != MovingController.DIRECTION.LEFT){
					clr.Stop();
				}
				break;
			}
		
		}
	}
	public virtual void OnTriggerExit2D(Collider2D other){
	}
	public virtual void OnTriggerStay2D(Collider2D other){
		MovingController clr = other.GetComponent<MovingController>();
		if(clr != null){
			//	turn only when it stands on the corner cell
			if(clr.GetIndex().Compare(MovingController.GetIndex(
				new Vector2(transform.position.x, transform.position.y)))){
				switch(type){
				case CORNER_TYPE.DOWN_LEFT:
					// Stop runs before ChangeDirection so the new direction starts from rest.
					if(clr.direct == MovingController.DIRECTION.UP){
						clr.Stop();
						clr.ChangeDirection(MovingController.DIRECTION.LEFT);
					}else if(clr.direct == MovingController.DIRECTION.RIGHT){
						clr.Stop();
						clr.ChangeDirection(MovingController.DIRECTION.DOWN);
					}
					break;
				case CORNER_TYPE.DOWN_RIGHT:
					if(clr.direct == MovingController.DIRECTION.UP){
						clr.Stop();
						clr.ChangeDirection(MovingController.DIRECTION.RIGHT);
					}else if(clr.direct == MovingController.DIRECTION.LEFT){
						clr.Stop();
						clr.ChangeDirection(MovingController.DIRECTION.DOWN);
					}
					break;
				case CORNER_TYPE.UP_LEFT:
					if(clr.direct == MovingController.DIRECTION.DOWN){
						clr.Stop();
						clr.ChangeDirection(MovingController.DIRECTION.LEFT);
					}else if(clr.direct == MovingController.DIRECTION.RIGHT){
						clr.Stop();
						clr.ChangeDirection(MovingController.DIRECTION.UP);
					}
					break;
				case CORNER_TYPE.UP_RIGHT:
					if(clr.direct == MovingController.DIRECTION.DOWN){
						clr.Stop();
						clr.ChangeDirection(MovingController.DIRECTION.RIGHT);
					}else if(clr.direct == MovingController.DIRECTION.LEFT){
						clr.Stop();
						clr.ChangeDirection(MovingController.DIRECTION.UP);
					}
					break;
				}
			}
		}
	}
}
