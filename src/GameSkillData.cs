/// <summary>
/// Describes skill slots 1 to 3, each getter reading index id − 1 of the parallel arrays. Slot 1 is
/// Double Coin at 200 coins, 2 is Invincible Drive at 5 jewels, and 3 is Power Up at 300 coins. An
/// id of 0 or 4 throws IndexOutOfRangeException.
/// </summary>
public class GameSkillData : SingletonBase<GameSkillData> {

	PlayerData.ItemType[] skillItemTypes = { PlayerData.ItemType.DoubleCoin, PlayerData.ItemType.InvinciblyDrive, PlayerData.ItemType.AddValue };
	PlayerData.ItemType[] costTypes = { PlayerData.ItemType.Coin, PlayerData.ItemType.Jewel, PlayerData.ItemType.Coin };
	int[] costs = { 200, 5, 300 };
	string[] icons = { "skill_double_coin", "skill_invincible", "skill_add_value" };
	string[] names = { "Double Coin", "Invincible Drive", "Power Up" };

	public PlayerData.ItemType GetSkillItemType(int id){ return skillItemTypes[id - 1]; }
	public PlayerData.ItemType GetCostType(int id){ return costTypes[id - 1]; }
	public int GetCost(int id){ return costs[id - 1]; }
	public string GetIcon(int id){ return icons[id - 1]; }
	public string GetName(int id){ return names[id - 1]; }
}
