using UnityEngine;
using PathologicalGames;
/// <summary>
/// Base for grid pieces. A piece slides at speed v along one axis while in MOVE and snaps to
/// whole-unit cells whenever it starts or stops.
/// </summary>
public class MovingController : MonoBehaviour {
	/// <summary>
	/// The state.
	/// </summary>
	public STATE state;
	/// <summary>
	/// The direct.
	/// </summary>
	public DIRECTION direct;
	/// <summary>
	/// The velociy.
	/// </summary>
	public Vector2 velociy;
	/// <summary>
	/// The corner direct.
	/// </summary>
	public Vector2 cornerDirect;
	/// <summary>
	/// The v.
	/// </summary>
	public int v = 5;
	/// <summary>
	/// The obj touch.
	/// </summary>
	public MovingController objTouch;
	/// <summary>
	/// The in carpet.
	/// </summary>
	public bool inCarpet = false;
	// Use this for initialization
	void Start () {
		state = STATE.IDLE;
		cornerDirect = Vector2.zero;
	}
	// Update is called once per frame
	void Update () {
		DoUpdate();
	}
	/// <summary>
	/// Dos the update.
	/// </summary>
	public virtual void DoUpdate(){
		if(state==STATE.MOVE){
			// Velocity is written again every frame, so physics contacts cannot slow the slide.
			GetComponent<Rigidbody2D>().velocity = velociy;
		}
		if (inCarpet) {
			// On a carpet the piece is pinned to its parent each frame, so it rides along.
			transform.position = transform.parent.position;
		}
	}
	/// <summary>
	/// Forces the index of the change direction.
	/// </summary>
	/// <param name="pDirect">P direct.</param>
	public virtual void ForceChangeDirection(DIRECTION pDirect){
		// Unlike ChangeDirection, this works from any state, even DEATH.
		Stop();
		// Snap to the nearest cell, e.g. (3.4, -1.6) becomes (3, -2).
		GetComponent<Rigidbody2D>().position = new Vector2(Mathf.RoundToInt(GetComponent<Rigidbody2D>().position.x), Mathf.RoundToInt(GetComponent<Rigidbody2D>().position.y));
		direct = pDirect;
		state = STATE.MOVE;
		// NONE leaves velociy as it was, even though the state is now MOVE.
		switch (direct) {
		case DIRECTION.DOWN:
			velociy = new Vector2(0,-v);
			break;
		case DIRECTION.LEFT:
			velociy = new Vector2(-v,0);
			break;
		case DIRECTION.RIGHT:
			velociy = new Vector2(v,0);
			break;
		case DIRECTION.UP:
			velociy = new Vector2(0,v);
			break;
		}
		// Detach from the carpet and give the body back to physics so velociy drives it.
		if (inCarpet) {
			inCarpet = false;
			transform.parent = null;
			GetComponent<Rigidbody2D>().isKinematic = false;
		}
		
	}
	/// <summary>
	/// Changes the direction passive.
	/// </summary>
	/// <param name="pDirect">P direct.</param>
	public virtual void ChangeDirection(DIRECTION pDirect){
		// Only an idle piece takes a new direction. Moving or dead pieces ignore it.
		if(state==STATE.IDLE){
			GetComponent<Rigidbody2D>().position = new Vector2(Mathf.RoundToInt(GetComponent<Rigidbody2D>().position.x), Mathf.RoundToInt(GetComponent<Rigidbody2D>().position.y));
			direct = pDirect;
			state = STATE.MOVE;
			switch (direct) {
			case DIRECTION.DOWN:
				velociy = new Vector2(0,-v);
				break;
			case DIRECTION.LEFT:
				velociy = new Vector2(-v,0);
				break;
			case DIRECTION.RIGHT:
				velociy = new Vector2(v,0);
				break;
			case DIRECTION.UP:
				velociy = new Vector2(0,v);
				break;
			}
			if (inCarpet) {
				inCarpet = false;
				transform.parent = null;
				GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
		
	}
	/// <summary>
	/// Changes the move direct.
	/// </summary>
	/// <param name="pDirect">P direct.</param>
	public virtual void ChangeMoveDirect(DIRECTION pDirect){
		// Changes the heading without snapping or changing state. While IDLE, the new velocity is
		// not applied.
		direct = pDirect;
		switch (direct) {
		case DIRECTION.DOWN:
			velociy = new Vector2(0,-v);
			break;
		case DIRECTION.LEFT:
			velociy = new Vector2(-v,0);
			break;
		case DIRECTION.RIGHT:
			velociy = new Vector2(v,0);
			break;
		case DIRECTION.UP:
			velociy = new Vector2(0,v);
			break;
		}
	}
	/// <summary>
	/// Updates the direction.
	/// </summary>
	public void UpdateDirection(){
		// The threshold of 1 ignores small components, and x is checked before y. A zero velocity
		// leaves direct unchanged.
		if(velociy.x > 1){
			direct = DIRECTION.RIGHT;
		}
		else if(velociy.x <-1){
			direct = DIRECTION.LEFT;
		}
		else if(velociy.y >1){
			direct = DIRECTION.UP;
		}
		else if(velociy.y <-1){
			direct = DIRECTION.DOWN;
		}
	}
	/// <summary>
	/// Stop this instance.
	/// </summary>
	public virtual void Stop(){
		state = STATE.IDLE;
		// Snapping before zeroing velocity leaves a stopped piece exactly on its cell.
		GetComponent<Rigidbody2D>().position = new Vector2(Mathf.RoundToInt(GetComponent<Rigidbody2D>().position.x), Mathf.RoundToInt(GetComponent<Rigidbody2D>().position.y));
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
	}
	/// <summary>
	/// Gets the index.
	/// </summary>
	/// <returns>The index.</returns>
	public IndexPoint GetIndex(){
		// Mathf.RoundToInt sends .5 to the even number: x 2.5 is cell 2, x 3.5 is cell 4.
		return new IndexPoint(Mathf.RoundToInt(GetComponent<Rigidbody2D>().position.x),Mathf.RoundToInt(GetComponent<Rigidbody2D>().position.y));
	}
	/// <summary>
	/// Gets the index.
	/// </summary>
	/// <returns>The index.</returns>
	/// <param name="v">V.</param>
	public static IndexPoint GetIndex(Vector2 v){
		return new IndexPoint(Mathf.RoundToInt(v.x),Mathf.RoundToInt(v.y));
	}
	/// <summary>
	/// Gets the index.
	/// </summary>
	/// <returns>The index.</returns>
	/// <param name="v">V.</param>
	public static IndexPoint GetIndex(Vector3 v){
		return new IndexPoint(Mathf.RoundToInt(v.x),Mathf.RoundToInt(v.y));
	}
	/// <summary>
	/// Nexts the index.
	/// </summary>
	/// <returns>The index.</returns>
	public IndexPoint NextIndex(){
		// One cell ahead along direct. With NONE this is the current cell.
		IndexPoint next = GetIndex();
		switch (direct) {
		case DIRECTION.DOWN:
			next.y--;
			break;
		case DIRECTION.LEFT:
			next.x--;
			break;
		case DIRECTION.RIGHT:
			next.x++;
			break;
		case DIRECTION.UP:
			next.y++;
			break;
		}
		return next;
	}
	/// <summary>
	/// Die this instance.
	/// </summary>
	public void Die(){
		Stop ();
		// Stop sets IDLE, so DEATH must be set afterwards.
		state = STATE.DEATH;
	}
	/// <summary>
	/// Raises the trigger enter2 d event.
	/// </summary>
	/// <param name="other">Other.</param>
	public virtual void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "carpet") {
			GetComponent<Rigidbody2D>().position = other.transform.position;
			Stop ();
			inCarpet = true;
			transform.parent = other.transform;
		}
		//! corner them
		if(other.tag == "corner"){
			GetComponent<Rigidbody2D>().position = other.transform.position;
			velociy = cornerDirect;
			state = STATE.MOVE;
			UpdateDirection();
		}
		else if(other.tag=="corner_right"){
			if(cornerDirect == Vector2.zero){
				// Only the first guide entered sets the turn. MovingBoom clears it on exit.
				cornerDirect = other.transform.right * v;
			}
		}
		else if(other.tag == "corner_down"){
			if(cornerDirect == Vector2.zero){
				cornerDirect = -other.transform.up * v;
			}
		}
		else if(other.tag =="blue_brick"){
			if(NextIndex().Compare (GetIndex (other.GetComponent<Rigidbody2D>().position))){
				Stop();
			}
		}
		else if(other.tag =="trap"){
			// Like blue_brick, a trap stops the piece only when it is on the next cell ahead.
			if(NextIndex().Compare (GetIndex (other.GetComponent<Rigidbody2D>().position))){
				Stop();
			}
		}
	}
	public enum DIRECTION{
		UP,
		DOWN,
		LEFT,
		RIGHT,
		NONE
	}
	public enum STATE{
		IDLE,
		MOVE,
		DEATH
	}
}
