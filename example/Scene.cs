/*
 * Loads the scene the scripts expect and builds HUD points and skill slots. Create adds a
 * component to an inactive object so its Awake waits until the callback has run. Load makes each
 * manager once, and each one registers itself as Instance in Awake. Hud and Slot build a placed
 * HUD point and a skill slot with every part it reads.
 */
using System;
using UnityEngine;

/// <summary>
/// The engine's part in loading the scene: each object's inspector fields are set before it is
/// activated, so its Awake sees them.
/// </summary>
public static class Scene {

	public static T Create<T>(string name, Action<T> setFields = null) where T : Component {
		GameObject gameObject = new GameObject();
		gameObject.name = name;
		gameObject.SetActive(false);
		T component = gameObject.AddComponent<T>();
		setFields?.Invoke(component);
		gameObject.SetActive(true);
		return component;
	}

	public static void Load(){
		Create<tk2dCamera>("Camera");
		Create<GameData>("GameData");
		Create<GameController>("GameController");
		Create<AudioManger>("AudioManger");
		Create<CreateEnemyManager>("CreateEnemyManager");
		// Its Awake hides the object again as Create activates it, so the gift box starts closed.
		Create<GiftPackageControllor>("GiftPackage");
		Create<GameSkillControl>("GameSkillControl", control => control.SelectedFrameTran = new GameObject().transform);
		Create<PlayerController>("Player", player => {
			BulletLaunch launch = player.gameObject.AddComponent<BulletLaunch>();
			launch.bulletDamage = 10;
			player.bulletLaunchList.Add(launch);
		});
	}

	public static LayoutBorder Hud(LayoutBorder.Direction corner, float x, float y){
		return Create<LayoutBorder>("Hud" + corner, border => {
			border.direciton = corner;
			border.transform.position = new Vector3(x, y, 0);
		});
	}

	public static GameSkillItem Slot(float x){
		return Create<GameSkillItem>("Slot", slot => {
			// Each part is a separate object whose activeSelf Init toggles to show or hide it.
			slot.transform.position = new Vector3(x, -300, 0);
			slot.CountTran = new GameObject().transform;
			slot.HintTextTran = new GameObject().transform;
			slot.CostTran = new GameObject().transform;
			slot.SelectedFlagTran = new GameObject().transform;
			slot.UsePropBtnBC = slot.gameObject.AddComponent<BoxCollider>();
			slot.IconSprite = Create<tk2dSprite>("Icon");
			slot.CostTypeSprite = Create<tk2dSprite>("CostType");
			slot.CostText = Create<EasyFontTextMesh>("Cost");
			slot.CountText = Create<EasyFontTextMesh>("Count");
			slot.Name = Create<EasyFontTextMesh>("Name");
		});
	}
}
