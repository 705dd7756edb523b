using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;
	public int levelIndex;
	//	moves for three stars
	public int minMove;
	int move;
	//	a level ends once, by victory or game over
	bool isEnd;

	void Awake(){
		instance = this;
	}
	public void AddMove(int move){
		this.move = move;
		print("Moves: " + move);
	}
	public void ShowVictory(){
		if(isEnd)
			return;
		isEnd = true;
		int stars = 1;
		if(move <= minMove){
			stars = 3;
		}else if(move <= minMove * 2){
			stars = 2;
		}
		print("Victory! " + stars + " stars");
		Common.SetLevelStar(stars, levelIndex);
		Admanager.instance.ShowInterstitial();
	}
	public void ShowGameOver(){
		//	every time: the water check sets the player back to IDLE
		PlayerController.instance.Die();
		if(isEnd)
			return;
		isEnd = true;
		print("Game over");
		Admanager.instance.ShowInterstitial();
	}
}
