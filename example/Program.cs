/*
 * Plays one returning player's round from start to end and prints each result. It sets the save
 * and screen, loads the scene, places a HUD in each corner, runs Init, and hooks a printer to
 * GameData's events. It then taps the three skill slots and the gift box. Next come kills and
 * frames that test the streak window, invincibility and level timer. Last, it disables GameData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// A returning player's save, as the device holds it, on a 540×960 display.
PlayerPrefs.SetInt("SelectedModel", 305);
// 305 is model type 3 at level 5, so Init takes max HP 200 and attacks 5, 15, 25 (each plus the
// base 20) from ModelData's row 305.
PlayerPrefs.SetInt("SelectedLevel", 2);
PlayerPrefs.SetInt("InvinciblyDrive", 1);
PlayerPrefs.SetInt("Coin", 350);
Screen.width = 540;
Screen.height = 960;

Scene.Load();
foreach (LayoutBorder.Direction corner in Enum.GetValues<LayoutBorder.Direction>()) {
	// Even enum values take x −200 and values below 2 take y 350; the printed position is where
	// LayoutBorder has moved that point for the 540×960 screen.
	float x = (int)corner % 2 == 0 ? -200 : 200, y = (int)corner < 2 ? 350 : -350;
	Vector3 pos = Scene.Hud(corner, x, y).transform.position;
	Console.WriteLine($"HUD {corner}: ({x}, {y}) -> ({pos.x}, {pos.y})");
}

GameData data = GameData.Instance;
data.Init();
Console.WriteLine($"Round: model type {data.selectedModelType} level {data.selectedModelLevel}, coin x{data.curMultiCoin}, score x{data.curMultiScore}, violent time {data.ViolentTime}");
Console.WriteLine($"Self skill: exp x{data.propExpMultiply}, coin x{data.propCoinMultiply}, oil x{data.propOilMultiply}, power x{data.propPowerMultiply}");
Console.WriteLine($"States: bullets {string.Join(", ", data.selectModelStateBulletId)}, every {string.Join(", ", data.selectModelStateFrequency)} s, attack {string.Join(", ", data.selectModelStateAddattack)}; HP {data.HP}/{data.maxHP}");
Console.WriteLine("Drops: " + string.Join(", ", data.RewardDic));

void Hear(string what, object value) => Console.WriteLine($"  {what} event: {value}");
data.CoinChangeEvnet += value => Hear("coin", value);
data.StarCountChangeEvent += value => Hear("star", value);
data.HpChangeEvent += value => Hear("HP", value);
data.ScoreChangeEvent += value => Hear("score", value);
data.BeHitChangeEvent += value => Hear("be-hit", value);
data.KillEnemyChangeEvent += value => Hear("kill", value);
data.IsPauseChangeEvent += value => Hear("pause", value);
List<int> streaks = new List<int>();
data.ContineuKillChangeEvent += streaks.Add;

// Init(i + 1) fills the slots as skill ids 1 to 3, and a successful tap moves the shared selection
// frame to that slot's x.
GameSkillItem[] slots = { Scene.Slot(-100), Scene.Slot(0), Scene.Slot(100) };
void Show(GameSkillItem slot) => Console.WriteLine($"  {slot.Name.text} ({slot.IconSprite.spriteName}): "
	+ (slot.CountTran.gameObject.activeSelf ? slot.CountText.text : slot.CostText.text + " " + slot.CostTypeSprite.spriteName)
	+ (slot.SelectedFlagTran.gameObject.activeSelf ? ", selected" : "") + (slot.UsePropBtnBC.enabled ? "" : ", button off"));
Console.WriteLine("Slots:");
for (int i = 0; i < slots.Length; i++) {
	slots[i].Init(i + 1);
	Show(slots[i]);
}
Transform frame = GameSkillControl.Instance.SelectedFrameTran;
GameObject giftBox = GiftPackageControllor.Instance.gameObject;
// Invincible Drive is owned once, so it is spent. Power Up costs 300 of the 350 coins, leaving 50,
// which is short of Double Coin's price of 200.
foreach (int i in new[] { 1, 2, 0 }) {
	Console.WriteLine($"Tap {slots[i].Name.text}:");
	slots[i].gameObject.SendMessage("UseBtOnClick");
	Show(slots[i]);
	Console.WriteLine($"  coins {PlayerPrefs.GetInt("Coin")}, owned {PlayerPrefs.GetInt("InvinciblyDrive")}, frame at x {frame.position.x}, gift box {(giftBox.activeSelf ? "open" : "closed")}");
}
Console.WriteLine("Buy tap in the gift box:");
// PayService answers unpaid, so the callback returns at once: no coins are added and the box stays
// as it was.
giftBox.SendMessage("BuyBtOnClick");
Show(slots[0]);
Console.WriteLine($"  refused: coins {PlayerPrefs.GetInt("Coin")}, gift box {(giftBox.activeSelf ? "open" : "closed")}; daily UsePro {PlayerPrefs.GetInt("DailyMissionUsePro")}");

Console.WriteLine("Round:");
// Unpaused first, since the kill window, invincibility and level timer count only unpaused frames.
data.IsPause = false;
data.HP = 999;
// 999 is clamped to the max HP of 200, and taking 60 leaves 140.
data.HP -= 60;
data.BeHit++;
data.KillEnemyCount++;
data.curCoin += 5;
data.StarCount++;
data.score += 100;

slots[2].UseProp();
Console.WriteLine($"Power Up: HP {data.HP}, bullet damage {PlayerController.Instance.bulletLaunchList[0].bulletDamage}");
slots[1].UseProp();
Console.WriteLine($"Invincible Drive: {CreateEnemyManager.Instance.IsInvincible}; achievement UseItem {PlayerPrefs.GetInt("AchievementUseItem_Count_Total")}");

// Kills half a second apart, a 5 s pause before the fifth, and a 4 s gap before the last.
data.StartLevelTimeCountIE();
data.AddContinueKillCount();
// Six 0.5 s frames make 3 unpaused seconds. The 5 s frame is paused, so the streak window and
// invincibility skip it. The seventh kill plays the ShuaiDaiLe cue.
for (int kill = 2; kill <= 7; kill++) {
	if (kill == 5) {
		data.IsPause = true;
		Engine.RunFrame(5);
		data.IsPause = false;
	}
	Engine.RunFrame(0.5f);
	data.AddContinueKillCount();
}
Console.WriteLine($"Invincible after 3 unpaused s: {CreateEnemyManager.Instance.IsInvincible}");
// Four unpaused seconds end the streak, so the next kill restarts it at 1 and the best stays 7.
for (int i = 0; i < 4; i++) {
	Engine.RunFrame(1);
}
data.AddContinueKillCount();
Console.WriteLine($"Streak: {string.Join(" ", streaks)}; best {data.mostContinueKillCount}");
// Only the three 0.5 s frames before the pause were counted, 1.5 s.
Console.WriteLine($"Level time: {data.LevelTimeCount} s (ended for good at the pause)");

Console.WriteLine("GameData disabled; coin, HP, star, pause, score set again:");
// From here on, only the score event is still heard.
data.gameObject.SetActive(false);
data.curCoin = 1;
data.HP = 1;
data.StarCount = 2;
data.IsPause = true;
data.score = 1;
