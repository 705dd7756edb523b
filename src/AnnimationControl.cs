/*
 * Picks a tk2d walk or idle clip each frame from the rigidbody's velocity, falling back to the
 * MovingController's facing direction when it stands still. Clip names are the move or idle prefix
 * plus Right, Up or Down.
 */
using UnityEngine;

public class AnnimationControl : MonoBehaviour {
	tk2dSpriteAnimator anim;
	tk2dSprite spr;
	Rigidbody2D rigid;
	
	//name annimation has move 
	public string move;
	
	//name annimation has idle
	public string idle;
	
	MovingController clr;
	// Use this for initialization
	void Start () {
		anim = GetComponent<tk2dSpriteAnimator>();
		rigid = GetComponent<Rigidbody2D>();
		spr = GetComponent<tk2dSprite>();
		clr = GetComponent<MovingController>();
	}
	
	// Update is called once per frame
	void Update () {
		// The int cast truncates toward zero, so a horizontal speed of -0.6 counts as 0 and the
		// vertical checks decide instead.
		if((int)rigid.velocity.x < 0){
			// Both horizontal directions share the Right clip; an x scale of 1 for negative speed
			// and -1 for positive speed mirrors it.
			spr.scale = new Vector3(1,1,1);
			// The IsPlaying check keeps the clip from restarting every frame.
			if(!anim.IsPlaying(move+"Right")){
				anim.Play(move+"Right");
			}
		}else if((int)rigid.velocity.x > 0){
			spr.scale = new Vector3(-1,1,1);
			if(!anim.IsPlaying(move+"Right")){
				anim.Play(move+"Right");
			}
		}else if(rigid.velocity.y > 0){
			if(!anim.IsPlaying(move+"Up")){
				anim.Play(move+"Up");
			}
		}else if(rigid.velocity.y < 0){
			
			if(!anim.IsPlaying(move+"Down")){
				anim.Play(move+"Down");
			}
		}else{
			
			switch(clr.direct){
			case MovingController.DIRECTION.UP:
			// UP and DOWN share the idle Up clip.
			case MovingController.DIRECTION.DOWN:
				if(!anim.IsPlaying(idle+"Up")){
					anim.Play(idle+"Up");
				}
				break;
			case MovingController.DIRECTION.LEFT:
			case MovingController.DIRECTION.RIGHT:
				if(!anim.IsPlaying(idle+"Right")){
					anim.Play(idle+"Right");
				}
				break;
			default:break;
			}
		}
	}
}
