/*
 * Moves the player piece: arrow keys or swipes call ChangeDirection, and collisions and triggers
 * decide when it stops, wins or loses. Start publishes the static instance and resets state.
 * OnEnable subscribes the swipe handlers and OnDisable removes them. The isSwipe flag lets only
 * the first On_Swipe event of a gesture act until On_SwipeEnd clears it.
 */
using UnityEngine;

public class PlayerController : MovingController {
	/// <summary>
	/// Assigned in Start, so it stays null until a player has started.
	/// </summary>
	public static PlayerController instance;

	/// <summary>
	/// Counts swipes made while idle; each new total goes to GameManager.AddMove.
	/// </summary>
	int move;
	// Use this for initialization
	void Start () {
		this.state = STATE.IDLE;
		instance = this;
		cornerDirect=Vector2.zero;
		this.direct = DIRECTION.DOWN;
		move=0;
	}
	
	public override void DoUpdate () {
		base.DoUpdate();
	
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			this.ChangeDirection(DIRECTION.UP);
		}
		else if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			this.ChangeDirection(DIRECTION.DOWN);
		}
		else if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			this.ChangeDirection(DIRECTION.LEFT);
		}
		else if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			this.ChangeDirection(DIRECTION.RIGHT);
		}
	}
		void OnCollisionEnter2D(Collision2D coll)
		{

			if ( (coll.transform.tag=="blue_brick")){
				// Stops only when the brick occupies the cell the player is moving into; bricks
				// hit elsewhere just play the sound.
				if(NextIndex().Compare(GetIndex(coll.rigidbody.position)))
					Stop();

				AudioManager.instance.PlaySound("hit_wood_2");

			}
			else if(coll.transform.tag=="Untagged"||
			        coll.transform.tag=="destructable")
			{
				Stop();
				AudioManager.instance.PlaySound("hit_wood_2");
			}
			else if( coll.transform.tag == "crack_box"){
				Stop();
				// The crack effect is spawned from the "Game" pool and placed at the box's
				// position.
				Transform target=PathologicalGames.PoolManager.Pools["Game"].Spawn("CrackEff");
				target.position=coll.transform.position;
				Destroy(coll.gameObject);
				AudioManager.instance.PlaySound("hit_wood_2");
			}
		}
		public override void OnTriggerEnter2D(Collider2D other)
		{
			// The gate and trap checks return before the base handler runs, so those triggers skip
			// it.
			if(other.tag =="final_gate")
			{
				this.gameObject.SetActive(false);
				GameManager.instance.ShowVictory();
				return;
			}

			if(other.tag =="trap"){
				GameManager.instance.ShowGameOver();
				return;
			}
			base.OnTriggerEnter2D(other);
			if(other.tag=="coin")
			{
				other.GetComponent<Coin>().Collected();
			}
		}
		void OnTriggerStay2D(Collider2D other)
		{
			// Checked every frame of overlap, so the player stops once the brick is in the next
			// cell.
			if((other.tag =="blue_brick")&& NextIndex().Compare(GetIndex(other.GetComponent<Rigidbody2D>().position))){
					Stop();
			}
			if ((other.tag == "water")&&!inCarpet)
			{
				// Game over only when the player's cell equals the water's cell, not on a partial
				// overlap.
				if(this.GetIndex().Compare(GetIndex(new Vector2(other.transform.position.x,other.transform.position.y))))
				{
					this.Stop();
					GameManager.instance.ShowGameOver();
				}
					
			}
		}

		void OnTriggerExit2D(Collider2D other)
		{
			if(other.tag=="corner_right"||other.tag=="corner_down")
			{
				cornerDirect=Vector2.zero;
			}
		}


		#region  swipe
		bool isSwipe;

		void OnEnable(){
			EasyTouch.On_SwipeEnd += HandleOn_SwipeEnd;
			EasyTouch.On_Swipe += HandleOn_Swipe;
		}
		void HandleOn_SwipeEnd (Gesture gesture){
		
			isSwipe=false;
		}

		void HandleOn_Swipe(Gesture gesture){
			if(!isSwipe){
				isSwipe=true;
			}
			else return;


			switch(gesture.swipe){
			case EasyTouch.SwipeDirection.Down:
				if(state==STATE.IDLE){
					move++;
					GameManager.instance.AddMove(move);
				}

				ChangeDirection(DIRECTION.DOWN);
				
				break;
			case EasyTouch.SwipeDirection.Left:
				if(state==STATE.IDLE){
					move++;
					GameManager.instance.AddMove(move);
				}
				ChangeDirection(DIRECTION.LEFT);
				
				break;
			case EasyTouch.SwipeDirection.Right:
				if(state==STATE.IDLE){
					move++;
					GameManager.instance.AddMove(move);
				}
				ChangeDirection(DIRECTION.RIGHT);
				break;
			case EasyTouch.SwipeDirection.Up:
				if(state==STATE.IDLE){
					move++;
					GameManager.instance.AddMove(move);
				}
				ChangeDirection(DIRECTION.UP);
				break;
			}

		}

		void OnDisable(){
			EasyTouch.On_SwipeEnd -= HandleOn_SwipeEnd;
			EasyTouch.On_Swipe -= HandleOn_Swipe;
		}
		#endregion
}
