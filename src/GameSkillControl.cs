/*
 * Registers itself in Awake and moves the shared selection frame onto a skill item's position when
 * asked.
 */
using UnityEngine;

public class GameSkillControl : MonoBehaviour {

	//显示在最后选中的技能上的框
	public Transform SelectedFrameTran;

	public static GameSkillControl Instance;

	void Awake(){
		Instance = this;
	}

	public void SetSelectedItemPos(Transform item){
		SelectedFrameTran.position = item.position;
	}
}
