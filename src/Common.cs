/*
 * Stores per-level stars and the running total in PlayerPrefs.
 */
using UnityEngine;

public class Common {

	//get star at any level
	public static int GetLevelStar(int levelIndex){
		return PlayerPrefs.GetInt("Star" + levelIndex, 0);
	}
	public static void SetLevelStar(int stars, int levelIndex){
		int oldStar = GetLevelStar(levelIndex);
		if(stars > oldStar){
			// Only the improvement is added: old 2, new 3 adds 1; new 1 adds nothing, and the
			// stored value stays 2.
			SetToTalStars(GetToTalStars() + stars - oldStar);
		}
		PlayerPrefs.SetInt("Star" + levelIndex, Mathf.Max(stars, oldStar));
		PlayerPrefs.Save();
	}
	
	//Get/set for total stars
	public static int GetToTalStars(){
		return PlayerPrefs.GetInt("TotalStar", 0);
	}
	public static void SetToTalStars(int total){
		// Sets World1 to World4 for each 20 stars; a total of 45 sets World1 and World2. The flags
		// are never cleared.
		for(int i=1; i<5; i++){
			if(total >=i * 20){
				PlayerPrefs.SetInt("World" + i, 1);
			}
		}
		PlayerPrefs.SetInt("TotalStar", total);
	}
}
