/*
 * Shows one skill slot and handles its click. Init reads a skill's type, price and owned count
 * from GameSkillData and PlayerData, then shows either the owned count or the price. A click
 * spends one owned item or, if none is left, pays the price in coins or jewels. Either way it then
 * marks the slot selected, reports its transform to GameSkillControl, disables the button and
 * counts a daily-mission use. If the balance is short, it opens a purchase panel instead. UseProp
 * applies the skill's effect.
 */
using UnityEngine;
using DG.Tweening;

public class GameSkillItem : MonoBehaviour {
	public Transform CountTran;

	public Transform HintTextTran;

	public Transform CostTran;

	//选择标志
	public Transform SelectedFlagTran;

	public BoxCollider UsePropBtnBC;

	public tk2dSprite IconSprite;

	public tk2dSprite CostTypeSprite;

	public EasyFontTextMesh CostText;

	public EasyFontTextMesh CountText;

	public EasyFontTextMesh Name;

	private int propCount;

	private int costCount;

	private PlayerData.ItemType skillType;
	private PlayerData.ItemType CostType;

	public void Init(int id)
	{
		skillType = GameSkillData.Instance.GetSkillItemType(id);
		CostType = GameSkillData.Instance.GetCostType(id);
		propCount = SingletonBase<PlayerData>.Instance.GetItemNum(skillType);
		costCount = GameSkillData.Instance.GetCost(id);
		IconSprite.SetSprite(GameSkillData.Instance.GetIcon(id));
		CostTypeSprite.SetSprite(CostType == PlayerData.ItemType.Coin ? "coin_icon" : "jewel_icon");
		CostText.text = costCount.ToString();
		CountText.text = "X" + propCount;

		Name.text = GameSkillData.Instance.GetName(id);

		// The count shows only when at least one item is owned, and the price shows otherwise, so
		// exactly one of the two is active.
		CountTran.gameObject.SetActive(propCount > 0);
		CostTran.gameObject.SetActive(propCount <= 0);
		SelectedFlagTran.gameObject.SetActive(false);
		// This re-enables a button that an earlier click or UseProp disabled.
		UsePropBtnBC.enabled = true;
	}
	
	void UseBtOnClick()
	{
		if (propCount > 0)
		{
			SingletonBase<PlayerData>.Instance.ReduceItemNum(skillType, 1);

			// The propCount field keeps its value here, so propCount - 1 stands for the stock
			// after this use. For example, with 1 owned the result is 0, which hides the count and
			// hint and shows the price.
			CountTran.gameObject.SetActive (propCount - 1 > 0);
            HintTextTran.gameObject.SetActive(propCount - 1 > 0);
            CostTran.gameObject.SetActive(propCount - 1 <= 0);
			
			SelectedFlagTran.gameObject.SetActive(true);
			
			GameSkillControl.Instance.SetSelectedItemPos(transform);

			UsePropBtnBC.enabled = false;
            
            // 日常任务查询
            MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.UsePro, 1);
        }
        else
        {
            //使用货币购买
            int value = SingletonBase<PlayerData>.Instance.GetItemNum(CostType);
            // An equal balance passes: with 50 coins and a cost of 50, the purchase leaves 0.
            if(value >= costCount)
            {
                SingletonBase<PlayerData>.Instance.ReduceItemNum(CostType, costCount);

                SelectedFlagTran.gameObject.SetActive(true);

                GameSkillControl.Instance.SetSelectedItemPos(transform);

                UsePropBtnBC.enabled = false;

                // 日常任务查询
                MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.UsePro, 1);
            }
            else
            {
                // 显示购买界面
                GiftPackageControllor.Instance.Show(CostType == PlayerData.ItemType.Coin ? PayType.IAP1 : PayType.IAP3, UseBtOnClick);
                // The purchase panel gets UseBtOnClick as its callback, and the game stays paused
                // while the panel shows.
                GameController.Instance.PauseGame();
            }
        }
		
	}

	public void UseProp()
	{
        //防止重复点
        UsePropBtnBC.enabled = false;

		// 成就统计
		MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.UseItem_Count_Total, 1);

        //通知技能效果	
        switch (skillType)
		{
		case PlayerData.ItemType.DoubleCoin:
			GameData.Instance.skillMultiCoin = 1;
			break;	
		case PlayerData.ItemType.InvinciblyDrive:
			CreateEnemyManager.Instance.StartInvincible(3);
			break;
		case PlayerData.ItemType.AddValue:
			// This heals 10% of max HP, so a maxHP of 200 adds 20.
			GameData.Instance.HP += GameData.Instance.maxHP * 0.1f;
			// Every launcher's damage is multiplied by 1.1, which compounds over repeated uses: 10
			// becomes 11, then 12.1.
			for (int i = 0; i < PlayerController.Instance.bulletLaunchList.Count; i++) 
			{
                //子弹伤害增加 10%
                PlayerController.Instance.bulletLaunchList[i].bulletDamage *= 1.1f;
			}
			break;
		// Other skill types have no effect here beyond the achievement count.
		default:
			break;
		}
	}
}
