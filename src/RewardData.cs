/// <summary>
/// Maps reward ids 1 to 6 to Apple through Grape by index id − 1, so LevelData's id 3 gives
/// Ganoderma; other ids throw.
/// </summary>
public class RewardData : SingletonBase<RewardData> {

	PlayerData.ItemType[] itemTypes = {
		PlayerData.ItemType.Apple, PlayerData.ItemType.Banana, PlayerData.ItemType.Ganoderma,
		PlayerData.ItemType.Ginseng, PlayerData.ItemType.Pear, PlayerData.ItemType.Grape
	};

	public PlayerData.ItemType GetItemType(int rewardId){
		return itemTypes[rewardId - 1];
	}
}
