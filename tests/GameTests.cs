/*
 * Tests the game scripts through the example Scene and Unity's engine classes as defined here.
 * Each test builds a scene, drives setters, taps and frames, and then checks PlayerPrefs and the
 * objects' state. Every Scene.Load registers new instances, so GameData.Instance and the managers
 * always belong to the newest scene. Each test sets the save keys it reads. Timed behaviour is
 * stepped with Engine.RunFrame, whose argument becomes the frame's deltaTime.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// An empty behaviour used to show that MonoSingletonBase returns an instance already placed in the
/// scene.
/// </summary>
public class SceneProbe : MonoBehaviour {
}

public class GameTests {

	// A fresh scene in an unpaused round; the save and the frame time are set so no test inherits them.
	static GameData NewRound(int model = 101, int level = 1){
		PlayerPrefs.SetInt("SelectedModel", model);
		PlayerPrefs.SetInt("SelectedLevel", level);
		// A zero-length frame puts Time.deltaTime back to 0 and advances any coroutine left over
		// from an earlier test by no time.
		Engine.RunFrame(0);
		Scene.Load();
		// Set explicitly, so the timed tests start unpaused whatever GameData starts with.
		GameData.Instance.IsPause = false;
		return GameData.Instance;
	}

	/// <summary>
	/// Laid out by Scene.Slot, then filled as skill id 1 to 3 (Double Coin, Invincible Drive, Power
	/// Up).
	/// </summary>
	static GameSkillItem Slot(int id, float x = 0){
		GameSkillItem slot = Scene.Slot(x);
		slot.Init(id);
		return slot;
	}

	/// <summary>
	/// Slot parts are shown or hidden by activating their own objects, so visibility is read from
	/// activeSelf.
	/// </summary>
	static bool Shown(Transform tran){
		return tran.gameObject.activeSelf;
	}

	[Fact]
	public void Init_SetsUpTheRoundFromTheSave(){
		GameData data = NewRound(203, 1);
		data.addDamage = .5f;
		data.Init();

		// 203 is type 2 at level 3. Row 203's addCoin 20 and addScore 10 match the asserted 1.2
		// and 1.1, which are compared to four decimals.
		Assert.Equal(2, data.selectedModelType);
		Assert.Equal(3, data.selectedModelLevel);
		Assert.Equal(1.2f, data.curMultiCoin, 4);
		Assert.Equal(1.1f, data.curMultiScore, 4);
		Assert.Equal(4, data.ViolentTime);
		Assert.Equal(2, data.propCoinMultiply);
		Assert.Equal(new[]{4, 5, 6}, data.selectModelStateBulletId);
		Assert.Equal(new[]{.25f, .2f, .15f}, data.selectModelStateFrequency);
		// With addDamage .5, each attack is (entry + base 15) × 1.5, so 0, 8, 16 give 22.5, 34.5,
		// 46.5.
		Assert.Equal(new[]{22.5f, 34.5f, 46.5f}, data.selectModelStateAddattack);
		Assert.Equal(150, data.maxHP);
		Assert.Equal(150, data.HP);
		// Level 1 drops ids 1 and 2 (Apple, Banana) with bounds 3 and 5, and each count must be
		// from 1 up to one below its bound.
		Assert.InRange(data.RewardDic[PlayerData.ItemType.Apple], 1, 2);
		Assert.InRange(data.RewardDic[PlayerData.ItemType.Banana], 1, 4);
	}

	[Fact]
	public void SelfSkill_OnlyTheModelTypesBonusApplies(){
		// Type 5's bonus is power 2. After the save switches to 305 (type 3), a second Init must
		// give oil 1.5 and return power to 1, so no earlier type's bonus remains.
		GameData data = NewRound(502);
		data.Init();
		Assert.Equal(2, data.propPowerMultiply);

		PlayerPrefs.SetInt("SelectedModel", 305);
		data.Init();
		Assert.Equal(1.5f, data.propOilMultiply);
		Assert.Equal(1, data.propPowerMultiply);
		Assert.Equal(new float[]{1, 1, 0}, new[]{data.propExpMultiply, data.propCoinMultiply, data.propMagentMultiply});
	}

	[Fact]
	public void InitAgain_RerollsDropsBelowTheBoundAndKeepsAttacks(){
		GameData data = NewRound(101, 1);
		data.Init();
		PlayerPrefs.SetInt("SelectedLevel", 2);
		data.Init();

		// Level 2 drops ids 3, 4, 5 (Ganoderma, Ginseng, Pear) with bounds 2, 4, 6. Apple from
		// level 1 goes back to 0, and Ganoderma can only be 1.
		Assert.Equal(0, data.RewardDic[PlayerData.ItemType.Apple]);
		Assert.Equal(0, data.RewardDic[PlayerData.ItemType.Grape]);
		Assert.Equal(1, data.RewardDic[PlayerData.ItemType.Ganoderma]);
		Assert.InRange(data.RewardDic[PlayerData.ItemType.Pear], 1, 5);
		Assert.Equal(new[]{10f, 15, 20}, data.selectModelStateAddattack);
	}

	[Fact]
	public void Setters_RaiseTheirEvents(){
		// Cleared first, so the assert sees that GameData's Awake set 30 rather than a value left
		// by an earlier scene.
		Application.targetFrameRate = 0;
		GameData data = Scene.Create<GameData>("GameData");
		Assert.Same(data, GameData.Instance);
		Assert.Equal(30, Application.targetFrameRate);

		List<string> heard = new List<string>();
		data.CoinChangeEvnet += v => heard.Add("coin " + v);
		data.StarCountChangeEvent += v => heard.Add("star " + v);
		data.HpChangeEvent += v => heard.Add("hp " + v);
		data.ScoreChangeEvent += v => heard.Add("score " + v);
		data.BeHitChangeEvent += v => heard.Add("hit " + v);
		data.KillEnemyChangeEvent += v => heard.Add("kill " + v);
		data.IsPauseChangeEvent += v => heard.Add("pause " + v);
		data.LevelTimeChangeEvent += v => heard.Add("time " + v);
		// maxHP goes first so the HP of 3 is under the cap and heard as set.
		data.maxHP = 100;
		data.curCoin = 1;
		data.StarCount = 2;
		data.HP = 3;
		data.score = 4;
		data.BeHit = 5;
		data.KillEnemyCount = 6;
		data.IsPause = false;
		data.LevelTimeCount = 7;
		// Exactly one entry per setter, in setting order, so no setter raised another's event or
		// raised twice.
		Assert.Equal(new[]{"coin 1", "star 2", "hp 3", "score 4", "hit 5", "kill 6", "pause False", "time 7"}, heard);
	}

	[Fact]
	public void Listeners_HearClampedHpAndOnDisableKeepsOnlyTheScoreListener(){
		GameData data = NewRound();
		data.maxHP = 100;
		List<string> heard = new List<string>();
		data.HpChangeEvent += v => heard.Add("hp " + v);
		// 150 is clamped to maxHP 100 before the event, so the listener hears the stored value.
		data.HP = 150;
		Assert.Equal(new[]{"hp 100"}, heard);
		Assert.Equal(100, data.HP);

		data.CoinChangeEvnet += v => heard.Add("coin");
		data.StarCountChangeEvent += v => heard.Add("star");
		data.IsPauseChangeEvent += v => heard.Add("pause");
		data.ScoreChangeEvent += v => heard.Add("score " + v);
		// Disabling calls GameData's OnDisable; after it, HP, coin, star and pause changes reach
		// no one, while the score listener still hears 9.
		data.gameObject.SetActive(false);
		data.HP = 1;
		data.curCoin = 1;
		data.StarCount = 1;
		data.IsPause = false;
		data.score = 9;
		Assert.Equal(new[]{"hp 100", "score 9"}, heard);
	}

	[Fact]
	public void LevelTimer_CountsUnpausedTimeAndEndsForGoodOnPause(){
		GameData data = NewRound();
		// Frames of .5 and .25 s add up to .75. A paused 1 s frame ends the timer, so the next
		// unpaused second adds nothing.
		data.StartLevelTimeCountIE();
		Engine.RunFrame(.5f);
		Engine.RunFrame(.25f);
		Assert.Equal(.75f, data.LevelTimeCount);

		data.IsPause = true;
		Engine.RunFrame(1);
		data.IsPause = false;
		Engine.RunFrame(1);
		Assert.Equal(.75f, data.LevelTimeCount);
	}

	[Fact]
	public void KillStreak_CountsBestAndCuesAtExactlySeven(){
		GameData data = NewRound();
		List<int> streaks = new List<int>();
		data.ContineuKillChangeEvent += streaks.Add;
		TextWriter console = Console.Out;
		StringWriter speaker = new StringWriter();
		// Output is captured because AudioSource here prints each clip's name.
		Console.SetOut(speaker);
		string[] soundAfterKill = new string[9];
		for (int kill = 1; kill <= 8; kill++){
			data.AddContinueKillCount();
			// Each snapshot holds all sound so far. An empty one after kill 6 and an unchanged one
			// after kill 8 show that exactly one cue plays, at the seventh kill.
			soundAfterKill[kill] = speaker.ToString();
			Engine.RunFrame(1);
		}
		Console.SetOut(console);

		Assert.Equal(new[]{1, 2, 3, 4, 5, 6, 7, 8}, streaks);
		Assert.Equal(8, data.mostContinueKillCount);
		Assert.Equal("", soundAfterKill[6]);
		Assert.Equal("(sound) Sound/ShuaiDaiLe" + Environment.NewLine, soundAfterKill[7]);
		Assert.Equal(soundAfterKill[7], soundAfterKill[8]);
	}

	[Fact]
	public void KillStreak_WindowIgnoresPausedTimeAndRestartsAfterThreeSeconds(){
		GameData data = NewRound();
		data.AddContinueKillCount();
		// 2 s before the pause plus .5 s after make 2.5 unpaused seconds. The paused 10 s frame
		// does not count, so the second kill extends the streak.
		Engine.RunFrame(2);
		data.IsPause = true;
		Engine.RunFrame(10);
		data.IsPause = false;
		Engine.RunFrame(.5f);
		data.AddContinueKillCount();
		Assert.Equal(2, data.continueKillCount);

		// Four unpaused seconds pass, so the next kill starts a new streak at 1 while the best
		// stays 2.
		for (int i = 0; i < 4; i++){
			Engine.RunFrame(1);
		}
		data.AddContinueKillCount();
		Assert.Equal(1, data.continueKillCount);
		Assert.Equal(2, data.mostContinueKillCount);
	}

	[Fact]
	public void SlotInit_ShowsCountWhenOwnedAndPriceWhenNot(){
		NewRound();
		PlayerPrefs.SetInt("DoubleCoin", 2);
		PlayerPrefs.SetInt("InvinciblyDrive", 0);
		// Two owned Double Coins show as "X2", with the count shown and the price hidden.
		GameSkillItem owned = Slot(1);
		Assert.Equal(("Double Coin", "skill_double_coin", "coin_icon", "X2"), (owned.Name.text, owned.IconSprite.spriteName, owned.CostTypeSprite.spriteName, owned.CountText.text));
		Assert.True(Shown(owned.CountTran));
		Assert.False(Shown(owned.CostTran));

		GameSkillItem priced = Scene.Slot(0);
		// The flag is shown and the button disabled beforehand, so the asserts prove Init hides
		// the flag and re-enables the button; with no Invincible Drive owned, its price of 5
		// jewels shows.
		priced.SelectedFlagTran.gameObject.SetActive(true);
		priced.UsePropBtnBC.enabled = false;
		priced.Init(2);
		Assert.Equal(("5", "jewel_icon"), (priced.CostText.text, priced.CostTypeSprite.spriteName));
		Assert.False(Shown(priced.CountTran));
		Assert.True(Shown(priced.CostTran));
		Assert.False(Shown(priced.SelectedFlagTran));
		Assert.True(priced.UsePropBtnBC.enabled);
	}

	[Fact]
	public void SlotTap_SpendsAnOwnedItem(){
		NewRound();
		PlayerPrefs.SetInt("DoubleCoin", 1);
		PlayerPrefs.SetInt("DailyMissionUsePro", 0);
		// One owned Double Coin is spent. Count 0 switches the slot to its price, the slot is
		// marked and disabled, the frame moves to x 120, and UsePro rises by 1.
		GameSkillItem slot = Slot(1, 120);
		slot.gameObject.SendMessage("UseBtOnClick");

		Assert.Equal(0, PlayerPrefs.GetInt("DoubleCoin"));
		Assert.False(Shown(slot.CountTran));
		Assert.True(Shown(slot.CostTran));
		Assert.True(Shown(slot.SelectedFlagTran));
		Assert.False(slot.UsePropBtnBC.enabled);
		Assert.Equal(120, GameSkillControl.Instance.SelectedFrameTran.position.x);
		Assert.Equal(1, PlayerPrefs.GetInt("DailyMissionUsePro"));
	}

	[Fact]
	public void SlotTap_BuyingWithExactlyThePriceLeavesZero(){
		NewRound();
		PlayerPrefs.SetInt("AddValue", 0);
		PlayerPrefs.SetInt("Coin", 300);
		PlayerPrefs.SetInt("DailyMissionUsePro", 0);
		GameSkillItem slot = Slot(3);
		// Power Up costs 300 coins, so having exactly 300 buys it and leaves 0.
		slot.gameObject.SendMessage("UseBtOnClick");

		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Assert.True(Shown(slot.SelectedFlagTran));
		Assert.False(slot.UsePropBtnBC.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("DailyMissionUsePro"));
	}

	[Fact]
	public void SlotTap_ShortOfJewelsOpensTheGiftBoxAndAPaidPurchaseBuys(){
		GameData data = NewRound();
		PlayerPrefs.SetInt("InvinciblyDrive", 0);
		PlayerPrefs.SetInt("Jewel", 4);
		GameSkillItem slot = Slot(2);
		GameObject giftBox = GiftPackageControllor.Instance.gameObject;
		Assert.False(giftBox.activeSelf);
		// 4 jewels are short of Invincible Drive's 5, so the tap opens the gift box and pauses the
		// round.
		slot.gameObject.SendMessage("UseBtOnClick");
		Assert.True(giftBox.activeSelf);
		Assert.True(data.IsPause);

		PayService.Paid = false;
		giftBox.SendMessage("BuyBtOnClick");
		Assert.Equal(4, PlayerPrefs.GetInt("Jewel"));
		Assert.True(giftBox.activeSelf);
		Assert.False(Shown(slot.SelectedFlagTran));

		PayService.Paid = true;
		// A paid answer adds IAP3's 20 jewels, closes the box, and the callback completes the
		// purchase: 4 + 20 − 5 = 19.
		giftBox.SendMessage("BuyBtOnClick");
		// Paid is static, so it goes back to false before any assert can fail and leave it set.
		PayService.Paid = false;
		Assert.Equal(19, PlayerPrefs.GetInt("Jewel"));
		Assert.False(giftBox.activeSelf);
		Assert.True(Shown(slot.SelectedFlagTran));
		Assert.False(slot.UsePropBtnBC.enabled);
	}

	[Fact]
	public void UseProp_AppliesEachSkill(){
		GameData data = NewRound();
		// Starts at 0 so the three UseProp calls read as 3.
		PlayerPrefs.SetInt("AchievementUseItem_Count_Total", 0);

		GameSkillItem doubleCoin = Slot(1);
		doubleCoin.UseProp();
		Assert.Equal(1, data.skillMultiCoin);
		Assert.False(doubleCoin.UsePropBtnBC.enabled);

		Slot(2).UseProp();
		Engine.RunFrame(1);
		// Still on after 1 + 1.5 = 2.5 unpaused seconds and off once .5 more reaches 3, so the
		// length is over 2.5 s and at most 3.
		Engine.RunFrame(1.5f);
		Assert.True(CreateEnemyManager.Instance.IsInvincible);
		Engine.RunFrame(.5f);
		Assert.False(CreateEnemyManager.Instance.IsInvincible);

		data.maxHP = 200;
		data.HP = 100;
		// With HP 100 of 200, Power Up gives 120 and lifts the first launcher's damage from 10 to
		// 11.
		Slot(3).UseProp();
		Assert.Equal(120, data.HP);
		Assert.Equal(11, PlayerController.Instance.bulletLaunchList[0].bulletDamage, 4);
		Assert.Equal(3, PlayerPrefs.GetInt("AchievementUseItem_Count_Total"));
	}

	[Fact]
	public void LayoutBorder_KeepsEachCornersOffsetOnTheScreen(){
		// Set before the scene and HUDs are made, and put back to 480×800 after them for later
		// tests.
		Screen.width = 540;
		Screen.height = 960;
		NewRound();
		Vector3 topLeft = Scene.Hud(LayoutBorder.Direction.TopLeft, -200, 350).transform.position;
		Vector3 topRight = Scene.Hud(LayoutBorder.Direction.TopRight, 230, 390).transform.position;
		Vector3 bottomLeft = Scene.Hud(LayoutBorder.Direction.ButtomLeft, -220, -370).transform.position;
		Vector3 bottomRight = Scene.Hud(LayoutBorder.Direction.ButtomRight, 210, -380).transform.position;
		Screen.width = 480;
		Screen.height = 800;

		// Each point keeps its distance from its corner of a 480×800 screen centred at the origin.
		// Top-left (−200, 350) is 40 in from −240 and 50 below 400, so on 540×960 it is at (−270 +
		// 40, 480 − 50).
		Assert.Equal((-230f, 430f), (topLeft.x, topLeft.y));
		Assert.Equal((260f, 470f), (topRight.x, topRight.y));
		Assert.Equal((-250f, -450f), (bottomLeft.x, bottomLeft.y));
		Assert.Equal((240f, -460f), (bottomRight.x, bottomRight.y));
	}

	[Fact]
	public void MonoSingleton_FindsTheScenesInstanceElseMakesOne(){
		SceneProbe placed = Scene.Create<SceneProbe>("Probe");
		Assert.Same(placed, MonoSingletonBase<SceneProbe>.Instance);

		// No PlayerSelfSkill is placed, so reading Instance builds a new object with this name.
		PlayerSelfSkill made = PlayerSelfSkill.Instance;
		Assert.Equal("(Singleton)PlayerSelfSkill", made.gameObject.name);
	}
}
