using UnityEngine;

/// <summary>
/// The player's save, kept in PlayerPrefs; each item's count is stored under the item's name.
/// </summary>
public class PlayerData : SingletonBase<PlayerData> {

	public enum ItemType {
		Coin, Jewel, Apple, Banana, Ganoderma, Ginseng, Pear, Grape, DoubleCoin, InvinciblyDrive, AddValue
	}

	public int GetSelectedModel(){
		return PlayerPrefs.GetInt("SelectedModel", 101);
	}

	public int GetSelectedLevel(){
		return PlayerPrefs.GetInt("SelectedLevel", 1);
	}

	public int GetItemNum(ItemType type){
		return PlayerPrefs.GetInt(type.ToString(), 0);
	}

	public void AddItemNum(ItemType type, int num){
		PlayerPrefs.SetInt(type.ToString(), GetItemNum(type) + num);
	}

	public void ReduceItemNum(ItemType type, int num){
		AddItemNum(type, -num);
	}
}
