/*
 * Holds the per-level game state as a scene singleton assigned in Awake. Most counters sit behind
 * properties whose setters store the value and then raise a change event carrying it. Init must
 * run before play: it zeroes the achievement counters, rolls how many of each drop item the level
 * holds, and reads the selected model's id, level, type and coin and score bonuses. It then loads
 * that model's bullet, attack and HP values. Two coroutines keep their own clocks: one adds frame
 * time to the level timer, the other keeps a three-second kill-streak window open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameData : MonoBehaviour {

	#region    Instance Delegate

	/// <summary>
	/// Signature shared by every change event; the listener receives the value just stored.
	/// </summary>
	public delegate void DataChangeHandle<T>(T curNum);

	#endregion

	#region Instance Variable

	public int[] selectModelStateBulletId;
	/// <summary>
	/// Filled by SetModelStateData with the base attack added and addDamage applied to each entry.
	/// </summary>
	public float[] selectModelStateAddattack;
	public float[] selectModelStateFrequency;

	private int _curCoin;
	public Dictionary<PlayerData.ItemType , int> RewardDic = new Dictionary<PlayerData.ItemType , int>();

	private int _StarCount;
	public float curMultiCoin = 1;
	public float addDamage;

	public float curMultiScore = 1;

	public int selectedModelId;	//游戏开始时根据玩家选择表现的游戏对象
	public int selectedModelLevel;
	public int selectedModelType;

	public int costShield;
	public int costMagnet;
	public int skillUseShield;
	public int skillMultiCoin;
	public int killBossCount;
	public List<int> completeMissionIds = new List<int>();

	public int continueKillCount;
	public int mostContinueKillCount;

	public bool IsWin;

	/// <summary>
	/// Starts true, so the level timer coroutine ends at once if it is started before IsPause is
	/// set to false.
	/// </summary>
	private bool isPause = true;

	private bool isStartGame = false;

	private float _hp;
	public float maxHP;			//角色模型最大生命值
	private float _violentTime;
	private int _beHit;
	private int _score;
	private int _killEnemyCount;
	private float _levelTimeCount;
	///道具加成计算
	[HideInInspector]
	public float propExpMultiply = 1;
	[HideInInspector]
	public float propCoinMultiply = 1;
	[HideInInspector]
	public float propOilMultiply = 1;
	[HideInInspector]
	public float propMagentMultiply = 0;
	[HideInInspector]
	public float propPowerMultiply = 1;
	#endregion

	#region  Properities

	public static GameData Instance = null;			//该数据的单例（静态的）
	public event DataChangeHandle<int> CoinChangeEvnet;          //声明事件
	public event DataChangeHandle<int> StarCountChangeEvent;
	public event DataChangeHandle<float> HpChangeEvent;          //声明事件
	public event DataChangeHandle<int> ScoreChangeEvent;
	public event DataChangeHandle<int> BeHitChangeEvent;
	public event DataChangeHandle<int> KillEnemyChangeEvent;
	public event DataChangeHandle<bool> IsPauseChangeEvent;
	public event DataChangeHandle<float> LevelTimeChangeEvent;
	public event DataChangeHandle<int> ContineuKillChangeEvent;

	private void Awake(){
		// Each new instance overwrites the static reference; the frame rate is also capped at 30
		// here.
		Instance = this;
		Application.targetFrameRate = 30;
	}


	public int curCoin{
		get{
			return _curCoin;
		}
		set{
			_curCoin = value;
			//如果该事件不为空，就调用该事件
			if (CoinChangeEvnet != null){
				CoinChangeEvnet(_curCoin);
			}
		}
	}

	public int StarCount{
		get{
			return _StarCount;
		}
		set{
			_StarCount = value;
			if(StarCountChangeEvent != null){
				StarCountChangeEvent(_StarCount);
			}
		}
	}

	public bool IsPause{
		get{return isPause;}		
		set{
			isPause = value;
			if(IsPauseChangeEvent != null){
				IsPauseChangeEvent(isPause);
			}
		}
	}

	public bool IsStartGame{
		get{return isStartGame;}
		set{isStartGame = value;}
	}

	public float HP{
		get{
			return _hp;
		}
		set{
			_hp = value;
			// Only the upper bound is enforced: with maxHP 100, setting 130 stores and reports
			// 100, while values below zero pass through unchanged.
			if (_hp > maxHP)  _hp = maxHP;
			if (HpChangeEvent != null)
				HpChangeEvent(_hp);
		}
	}

	public float ViolentTime{
		get{
			return _violentTime;
		}
		set{
			_violentTime = value;
		}
	}

	public int BeHit{
		get{
			return _beHit;
		}
		set{
			_beHit = value;
			if(BeHitChangeEvent != null)
				BeHitChangeEvent(_beHit);
		}
	}

	public int score{
		get{
			return _score;
		}
		set{
			_score = value;
			if(ScoreChangeEvent != null){
				ScoreChangeEvent(_score);
			}
		}
	}

	public int KillEnemyCount{
		get{
			return _killEnemyCount;
		}
		set{
			_killEnemyCount = value;
			if(KillEnemyChangeEvent != null){
				KillEnemyChangeEvent(_killEnemyCount);
			}
		}
	}

	public float LevelTimeCount{
		get{
			return _levelTimeCount;
		}
		set{
			_levelTimeCount = value;
			if(LevelTimeChangeEvent != null){
				LevelTimeChangeEvent(_levelTimeCount);
			}
		}
	}

	#endregion

	#region   Instance Func

	private void OnDisable(){
		// Clears the coin, HP, star and pause handlers when the component is disabled, so those
		// listeners have to subscribe again after it is re-enabled.
		CoinChangeEvnet = null;
		HpChangeEvent = null;
		StarCountChangeEvent = null;
		IsPauseChangeEvent = null;
	}

	public void Init(){
		// Order matters: counters and drops are reset first, and selectedModelId has to be set
		// before the bonus lookups and SetModelStateData read it.
		InitAchiveData();
		InitDropProps();
		selectedModelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();
		selectedModelLevel = IDTool.GetModelLevel(selectedModelId);
		selectedModelType = IDTool.GetModelType(selectedModelId);
		// Bonuses are percentages added to the current multiplier: starting from 1, a GetAddCoin
		// of 20 gives 1.2.
		curMultiCoin += ModelData.Instance.GetAddCoin(selectedModelId) / 100f;
		curMultiScore += ModelData.Instance.GetAddScore(selectedModelId) / 100f;

		ViolentTime = 4;
		PlayerSelfSkill.Instance.Init();

		SetModelStateData();

		IsStartGame = false;
	}

	void  SetModelStateData(){
		selectModelStateBulletId = ModelData.Instance.GetBulletId(SingletonBase<PlayerData>.Instance.GetSelectedModel());
		selectModelStateFrequency = ModelData.Instance.GetFrequency(SingletonBase<PlayerData>.Instance.GetSelectedModel());
		selectModelStateAddattack = ModelData.Instance.GetAddattack(SingletonBase<PlayerData>.Instance.GetSelectedModel());
		// Each entry becomes (state bonus + base attack) * (1 + addDamage); for example, a bonus
		// of 5, a base of 10 and an addDamage of 0.2 give 18.
		for(int i = 0; i < selectModelStateAddattack.Length; i ++){
			selectModelStateAddattack[i] += ModelData.Instance.GetAttack(SingletonBase<PlayerData>.Instance.GetSelectedModel());
			selectModelStateAddattack[i] *= (1 + addDamage);
		}

		// maxHP is set before HP so that the HP setter clamps against the new maximum and
		// listeners receive the full value.
		maxHP = ModelData.Instance.GetHp(selectedModelId);
		HP = maxHP;
		Debug.Log(HP);
	}

	//初始化该关卡随机出现的道具项
	private void InitDropProps(){
		// Every listed item starts at zero, so items this level does not drop still have a key.
		RewardDic[PlayerData.ItemType.Apple] = 0;
		RewardDic[PlayerData.ItemType.Banana] = 0;
		RewardDic[PlayerData.ItemType.Ganoderma] = 0;
		RewardDic[PlayerData.ItemType.Ginseng] = 0;
		RewardDic[PlayerData.ItemType.Pear] = 0;
		RewardDic[PlayerData.ItemType.Grape] = 0;

		int levelId = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
		int[] rewardIdList = LevelData.Instance.GetDropItemRewardIdList(levelId);
		int[] rewardCount = LevelData.Instance.GetDropItemRewardIdListCount(levelId);
		for (int i = 0; i < rewardIdList.Length; i++){
			// Integer Random.Range excludes its upper bound, so a count of 4 yields 1 to 3.
			// rewardCount is indexed in step with rewardIdList, and when two rewards share an item
			// type the later roll wins.
			RewardDic[RewardData.Instance.GetItemType(rewardIdList[i])] = Random.Range(1, rewardCount[i]);
		}
	}

	private void InitPlayerData(){
	}

	public void InitPlayerSelfSkill(){
		// Resets every multiplier before applying the single boost tied to the model type; type 3
		// raises oil to 1.5, while type 4 or any unlisted type keeps the defaults.
		propExpMultiply = 1;
		propCoinMultiply = 1;
		propOilMultiply = 1;
		propMagentMultiply = 0;
		propPowerMultiply = 1;

		switch(selectedModelType){
		case 1: propExpMultiply++; break;			//增加经验收益
		case 2: propCoinMultiply++; break;	//增加金币收益
		case 3: propOilMultiply += .5f; break;
		case 4: break;	//该Sences中不会用到Power相关
		case 5: propPowerMultiply++; break;	//增加攻击力
		}
	}

	private void InitAchiveData(){
		costShield = 0;
		costMagnet = 0;
		// Writes the backing fields directly, so no change events fire during the reset.
		_curCoin = 0;
		_StarCount = 0;
		_beHit = 0;
		_levelTimeCount = 0;
		skillUseShield = 0;
		skillMultiCoin = 0;
	}

	public void StartLevelTimeCountIE(){
		// Started by name, so the same string can stop it.
		StartCoroutine("LevelTimeCountIE");
	}

	IEnumerator LevelTimeCountIE(){
		// The loop ends for good on pause or win; counting resumes only if StartLevelTimeCountIE
		// is called again.
		while(!IsPause && !IsWin){
			LevelTimeCount += Time.deltaTime;
			yield return null;
		}
	}


	bool isContinueKilling;
	float contineuKillCal;
	public void AddContinueKillCount(){
		// Inside an open window, each kill extends the streak, restarts the three-second timer and
		// may raise the best streak.
		if(isContinueKilling){
			continueKillCount ++;
			contineuKillCal = 0;
			if(continueKillCount > mostContinueKillCount){
				mostContinueKillCount = continueKillCount;
			}

			if(continueKillCount == 7){
				AudioManger.Instance.PlaySound(AudioManger.SoundName.ShuaiDaiLe);
			}
			else if(continueKillCount == 15){
				AudioManger.Instance.PlaySound(AudioManger.SoundName.Ohyeah);
			}
			else if(continueKillCount == 25){
				AudioManger.Instance.PlaySound(AudioManger.SoundName.Baofa);
			}
		}
		else{
			// A kill outside the window starts a new streak at 1. The coroutine runs synchronously
			// up to its first yield, so isContinueKilling is already true when StartCoroutine
			// returns.
			continueKillCount = 1;
			contineuKillCal = 0;
			StopCoroutine("IEContinueKill");
			StartCoroutine("IEContinueKill");
		}

		if(continueKillCount != 0){
			if(ContineuKillChangeEvent != null){
				ContineuKillChangeEvent(continueKillCount);
			}
		}
	}
	
	/// <summary>
	/// Paused frames are skipped, so only unpaused time counts toward the 3 seconds. When the
	/// window closes, continueKillCount keeps its value until the next kill resets it to 1.
	/// </summary>
	IEnumerator IEContinueKill(){
		isContinueKilling = true;
		while(contineuKillCal < 3){
			while(IsPause){
				yield return null;
			}
			contineuKillCal += Time.deltaTime;
			yield return null;
		}
		isContinueKilling = false;
	}



	#endregion
}
