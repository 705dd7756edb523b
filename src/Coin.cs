using UnityEngine;
using PathologicalGames;
public class Coin : ItemController {
	
	/// <summary>
	/// Static count of coins in the level. Each Start adds one and each collection removes one.
	/// </summary>
	public static int totalCoin = 0;
	void Start(){
		totalCoin ++;
	}
	
	//when player get it
	public override void Collected ()
	{
		AudioManager.instance.PlaySound("Item2B");
		PoolManager.Pools["Game"].Spawn("CoinPickup", 
		                                transform.position - Vector3.forward, 
		                                Quaternion.identity);
		base.Collected ();
		
		//	if it is the last one then finish stage
		totalCoin --;
		// Victory fires when the last coin is collected.
		if(totalCoin == 0){
			GameManager.instance.ShowVictory();
		}
	}
}
