using UnityEngine;

public class AutoDirect : MonoBehaviour {

	public MovingController.DIRECTION direct;
	
	//if something with it, it change direction as direct 
	public void OnTriggerEnter2D(Collider2D other){
		
		MovingController obj = other.GetComponent<MovingController>();
		if(obj != null){
			// Snaps the mover onto this tile before turning, so it leaves along the new direction
			// on the grid line.
			obj.Stop();
			other.transform.position = transform.position;
			obj.ChangeDirection(direct);
		}
	}
	
}
