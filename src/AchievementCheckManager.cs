/*
 * Adds value to a PlayerPrefs total under "Achievement" plus the type name, e.g.
 * AchievementUseItem_Count_Total.
 */
using UnityEngine;

public enum AchievementType {
	UseItem_Count_Total
}

public class AchievementCheckManager : MonoBehaviour {

	public void Check(AchievementType type, int value){
		PlayerPrefs.SetInt("Achievement" + type, PlayerPrefs.GetInt("Achievement" + type) + value);
	}
}
