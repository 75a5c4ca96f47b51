/*
 * Holds each model's stats, keyed by model id (type × 100 + level, so 305 is type 3 at level 5).
 * Each getter indexes the table and throws KeyNotFoundException for an id it lacks. The
 * three-entry arrays give, per state, a bullet id, a frequency and an added attack.
 */
using System.Collections.Generic;

public class ModelData : SingletonBase<ModelData> {

	class Row {
		public float hp, attack;
		public int addCoin, addScore;
		public int[] bulletId;
		public float[] frequency, addattack;
	}

	/// <summary>
	/// Because GetAddattack hands out copies, a second Init on row 101 starts again from 0, 5, 10
	/// and yields 10, 15, 20 once more, as a test asserts.
	/// </summary>
	Dictionary<int, Row> rows = new Dictionary<int, Row>{
		{101, new Row{hp = 100, attack = 10, addCoin = 0, addScore = 0, bulletId = new[]{1, 2, 3}, frequency = new[]{.3f, .25f, .2f}, addattack = new[]{0f, 5, 10}}},
		{203, new Row{hp = 150, attack = 15, addCoin = 20, addScore = 10, bulletId = new[]{4, 5, 6}, frequency = new[]{.25f, .2f, .15f}, addattack = new[]{0f, 8, 16}}},
		{305, new Row{hp = 200, attack = 20, addCoin = 10, addScore = 30, bulletId = new[]{7, 8, 9}, frequency = new[]{.2f, .15f, .1f}, addattack = new[]{5f, 15, 25}}},
		{502, new Row{hp = 120, attack = 25, addCoin = 0, addScore = 20, bulletId = new[]{10, 11, 12}, frequency = new[]{.3f, .2f, .1f}, addattack = new[]{0f, 10, 20}}},
	};

	public float GetHp(int modelId){ return rows[modelId].hp; }
	public float GetAttack(int modelId){ return rows[modelId].attack; }
	public int GetAddCoin(int modelId){ return rows[modelId].addCoin; }
	public int GetAddScore(int modelId){ return rows[modelId].addScore; }
	public int[] GetBulletId(int modelId){ return rows[modelId].bulletId; }
	public float[] GetFrequency(int modelId){ return rows[modelId].frequency; }

	// A copy, since GameData adds the base attack to its entries.
	public float[] GetAddattack(int modelId){ return (float[])rows[modelId].addattack.Clone(); }
}
