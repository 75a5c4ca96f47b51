/// <summary>
/// Each level's drops: reward ids and, at the same index, the excluded upper bound of their count.
/// </summary>
public class LevelData : SingletonBase<LevelData> {

	int[][] dropItemRewardIds = { new[]{1, 2}, new[]{3, 4, 5}, new[]{6} };
	int[][] dropItemRewardCounts = { new[]{3, 5}, new[]{2, 4, 6}, new[]{8} };

	public int[] GetDropItemRewardIdList(int levelId){
		return dropItemRewardIds[levelId - 1];
	}

	public int[] GetDropItemRewardIdListCount(int levelId){
		return dropItemRewardCounts[levelId - 1];
	}
}
