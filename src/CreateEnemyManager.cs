/*
 * Runs the invincible period. StartInvincible stores the length and restarts InvincibleIE, so a
 * second call replaces the remaining time rather than adding to it. The coroutine then counts down
 * unpaused frame time.
 */
using UnityEngine;
using System.Collections;

public class CreateEnemyManager : MonoBehaviour {

	public static CreateEnemyManager Instance;

	public bool IsInvincible;

	private float invincibleTime;

	void Awake(){
		Instance = this;
	}

	public void StartInvincible(float time){
		invincibleTime = time;
		StopCoroutine("InvincibleIE");
		StartCoroutine("InvincibleIE");
	}

	/// <summary>
	/// Holds IsInvincible for invincibleTime seconds; paused time does not count.
	/// </summary>
	IEnumerator InvincibleIE(){
		IsInvincible = true;
		while(invincibleTime > 0){
			yield return null;
			if(!GameData.Instance.IsPause){
				invincibleTime -= Time.deltaTime;
			}
		}
		IsInvincible = false;
	}
}
