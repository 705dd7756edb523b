using UnityEngine;

public class MovingPoints : MonoBehaviour {
	/// <summary>
	/// The list move.
	/// </summary>
	public Vector2[] listMove;
	/// <summary>
	/// The move time.
	/// </summary>
	public float moveTime;
	/// <summary>
	/// The index.
	/// </summary>
	int index = 0;
	// Use this for initialization
	void Start () {
		Moving ();
		// Parenting the trail makes it follow the moving object.
		GameObject clone = Instantiate (Resources.Load ("Trail"),this.transform.position,Quaternion.identity) as GameObject;
		clone.transform.parent = transform;		
	}
	/// <summary>
	/// Moving this instance.
	/// </summary>
	void Moving(){
        // The completion callback schedules the next leg, so the points loop forever. index moves
        // on right away and wraps to 0. An empty listMove throws here.
        LeanTween.moveLocal(this.gameObject, listMove[index], moveTime).setOnComplete(() => { Moving(); });
		++index;
		if (index >= listMove.Length) {
			index = 0;		
		}
	}
}
