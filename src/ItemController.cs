using UnityEngine;

public class ItemController : MonoBehaviour {

	//	the player picks it up: it leaves the level
	public virtual void Collected(){
		Destroy(gameObject);
	}
}
