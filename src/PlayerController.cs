/*
 * Registers the player as Instance and holds its bullet launchers, whose damage Power Up raises.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour {

	public static PlayerController Instance;

	public List<BulletLaunch> bulletLaunchList = new List<BulletLaunch>();

	void Awake(){
		Instance = this;
	}
}
