/*
 * Adds value to a PlayerPrefs counter named "DailyMission" plus the type, e.g. DailyMissionUsePro.
 */
using UnityEngine;

public enum DailyMissionType {
	UsePro
}

public class DailyMissionCheckManager : MonoBehaviour {

	public void Check(DailyMissionType type, int value){
		PlayerPrefs.SetInt("DailyMission" + type, PlayerPrefs.GetInt("DailyMission" + type) + value);
	}
}
