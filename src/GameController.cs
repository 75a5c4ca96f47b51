/*
 * Registers itself as Instance; PauseGame pauses the round through GameData's IsPause.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public static GameController Instance;

	void Awake(){
		Instance = this;
	}

	public void PauseGame(){
		GameData.Instance.IsPause = true;
	}
}
