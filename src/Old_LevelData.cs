using System;

/// <summary>
/// The first enemy tables, read by Old_EnemyAI_Base: one row per enemy and the AI data its row
/// points at.
/// </summary>
public class Old_LevelData
{
	/// <summary>Columns of an enemy row.</summary>
	public static int ENEMY_DATA_AI_TYPE = 0;
	public static int ENEMY_DATA_AI_DATA = 1;

	/// <summary>
	/// [AI type][AI data] = { general numbers (speed, wait, attack range), attack-wait actions,
	/// attack actions }.
	/// </summary>
	public static float[][][][] ENEMY_AI_DATA = new float[][][][] {
		new float[][][] {
			new float[][] {
				new float[] { 3f, 1f, 30f },
				new float[] { 1f, 2f },
				new float[] { 1f, 1f },
			},
		},
	};

	/// <summary>
	/// Every enemy uses the one AI entry of the table: { AI type 0, AI data 0 }.
	/// </summary>
	public static int[] getEnemyData(int enemyID)
	{
		return new int[] { 0, 0 };
	}
}
