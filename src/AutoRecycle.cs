/*
 * Returns a pooled object to the Game pool after time seconds each time it is enabled.
 */
using UnityEngine;
using PathologicalGames;
public class AutoRecycle : MonoBehaviour {

	public float time;
	void OnEnable(){
		Invoke("Recycle", time);
	}
	void Recycle(){
		// Skips objects that are already inactive.
		if(gameObject.activeInHierarchy){
			PoolManager.Pools["Game"].Despawn(transform);
		}
	}
}
