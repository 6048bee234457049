/*
 * Maps the selected main and sub level indices to prefab names and per-stage values. On Awake it
 * instantiates that level's prefabs from Resources. level_name supplies a base map name and a mode
 * suffix. The mode read from LevelData picks the templates in prefab_resource, whose placeholders
 * are filled from those two strings. The static getters read the same tables to build the stage
 * name, the localized map name and a per-stage float. By default they use the global selection in
 * ConstInstance.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelResourceLoader : MonoBehaviour
{
	/// <summary>
	/// This prefix is prepended to every Resources.Load path. For example, the camera prefab loads
	/// from "Prefab/Scenes/GameLevel/CameraPrefabs".
	/// </summary>
	[NonSerialized]
	public static string prefab_path = "Prefab/";

	[NonSerialized]
	public static string level_name_prefix = "Stage_";

	/// <summary>
	/// The first index is the main level and the second is the sub level. The main levels have 1,
	/// 6, 6, 8, 8, 8, 8, 10 and 10 sub levels. Each entry is {base name, suffix}. [0] replaces ##0
	/// and forms the stage name. [1] replaces ##1. Main level 0 has an empty suffix.
	/// </summary>
	[NonSerialized]
	public static string[][][] level_name = new string[][][]
	{
		new string[][]
		{
			new string[]
			{
				"Range_Static_001",
				string.Empty
			}
		},
		new string[][]
		{
			new string[2] { "Dust_Static_001", "_Campaign" },
			new string[2] { "Jungle_Static_001", "_Campaign" },
			new string[2] { "Dust_Static_001", "_Campaign" },
			new string[2] { "Jungle_Static_001", "_Rescue" },
			new string[2] { "Dust_Static_002", "_Campaign" },
			new string[2] { "Dust_Move_001", "_Assault" }
		},
		new string[][]
		{
			new string[2] { "Jungle_Static_002", "_Campaign" },
			new string[2] { "Dust_Static_002", "_Campaign" },
			new string[2] { "Port_Static_002", "_Campaign" },
			new string[2] { "Jungle_Static_011", "_Hunting" },
			new string[2] { "Port_Static_002", "_Campaign" },
			new string[2] { "Jungle_Move_001", "_Escort" }
		},
		new string[][]
		{
			new string[2] { "Dust_Static_001", "_Campaign" },
			new string[2] { "Jungle_Static_002", "_Campaign" },
			new string[2] { "Dust_Static_002", "_Campaign" },
			new string[2] { "Jungle_Static_011", "_Hunting" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" }
		},
		new string[][]
		{
			new string[2] { "Dust_Static_001", "_Campaign" },
			new string[2] { "Jungle_Static_002", "_Campaign" },
			new string[2] { "Dust_Static_002", "_Campaign" },
			new string[2] { "Jungle_Static_011", "_Hunting" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" }
		},
		new string[][]
		{
			new string[2] { "Dust_Static_001", "_Campaign" },
			new string[2] { "Jungle_Static_002", "_Campaign" },
			new string[2] { "Dust_Static_002", "_Campaign" },
			new string[2] { "Jungle_Static_011", "_Hunting" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" }
		},
		new string[][]
		{
			new string[2] { "Dust_Static_001", "_Campaign" },
			new string[2] { "Jungle_Static_002", "_Campaign" },
			new string[2] { "Dust_Static_002", "_Campaign" },
			new string[2] { "Jungle_Static_011", "_Hunting" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" }
		},
		new string[][]
		{
			new string[2] { "Dust_Static_001", "_Campaign" },
			new string[2] { "Jungle_Static_002", "_Campaign" },
			new string[2] { "Dust_Static_002", "_Campaign" },
			new string[2] { "Jungle_Static_011", "_Hunting" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" },
			new string[2] { "Jungle_Static_011", "_Hunting" },
			new string[2] { "Dust_Static_002", "_Rescue" }
		},
		new string[][]
		{
			new string[2] { "Dust_Static_001", "_Campaign" },
			new string[2] { "Jungle_Static_002", "_Campaign" },
			new string[2] { "Dust_Static_002", "_Campaign" },
			new string[2] { "Jungle_Static_011", "_Hunting" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" },
			new string[2] { "Dust_Static_002", "_Rescue" },
			new string[2] { "Jungle_Move_001", "_Escort" },
			new string[2] { "Jungle_Static_011", "_Hunting" },
			new string[2] { "Dust_Static_002", "_Rescue" }
		}
	};

	/// <summary>
	/// This table must have exactly the same shape as level_name, or the BoomPosZ getter goes out
	/// of range. Each new float[1] holds 0. Only main 2 sub 3 and main 2 sub 5 hold -6.
	/// </summary>
	[NonSerialized]
	public static float[][][] level_par_data = new float[][][]
	{
		new float[][]
		{
			new float[1]
		},
		new float[][]
		{
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1]
		},
		new float[][]
		{
			new float[1],
			new float[1],
			new float[1],
			new float[1] { -6f },
			new float[1],
			new float[1] { -6f }
		},
		new float[][]
		{
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1]
		},
		new float[][]
		{
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1]
		},
		new float[][]
		{
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1]
		},
		new float[][]
		{
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1]
		},
		new float[][]
		{
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1]
		},
		new float[][]
		{
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1],
			new float[1]
		}
	};

	/// <summary>
	/// The text before the first underscore of a base name is matched here. The matching index
	/// picks the column in Level_Map_Name.
	/// </summary>
	[NonSerialized]
	public static string[] Level_Map_Prefix = new string[7] { "Dust", "Jungle", "Italy", "West", "Port", "Snow", "Storehouse" };

	/// <summary>
	/// Rows are selected by (int)ConstInstance.buildLocal and columns line up with
	/// Level_Map_Prefix. There are five rows, so buildLocal must cast to 0 through 4.
	/// </summary>
	[NonSerialized]
	public static string[][] Level_Map_Name = new string[][]
	{
		new string[7] { "Dust", "Jungle", "Italy", "West", "Port", "Snow", "Storehouse" },
		new string[7] { "Dust", "Jungle", "Italy", "West", "Port", "Snow", "Storehouse" },
		new string[7] { "沙漠", "丛林", "意大利", "西部", "港口", "雪地", "仓库" },
		new string[7] { "沙漠", "叢林", "義大利", "西部", "港口", "雪地", "倉庫" },
		new string[7] { "Dust", "Jungle", "Italy", "West", "Port", "Snow", "Storehouse" }
	};

	/// <summary>
	/// A value of -1 leaves the global selection alone. Any other value overrides it in Awake, for
	/// testing one level on its own.
	/// </summary>
	public int test_mainLevelIndex = -1;

	public int test_subLevelIndex = -1;

	/// <summary>
	/// Element 0 is the game mode, which Awake uses as the row index into prefab_resource, so it
	/// must be 0 through 6.
	/// </summary>
	protected int[] current_level_data;

	private int gameMode;

	/// <summary>
	/// There is one row of path templates per game mode. For example, main 1 sub 3 gives
	/// "Jungle_Static_001" and "_Rescue". A mode-3 row would then load
	/// EnemyPoints_Jungle_Static_001_Rescue, VIPPoints_Jungle_Static_001 and npc/hostage_01_vip,
	/// the last path having no placeholders.
	/// </summary>
	private string[][] prefab_resource = new string[7][]
	{
		new string[1] { "Scenes/GameLevel/EnemyPoints_##0##1" },
		new string[1] { "Scenes/GameLevel/EnemyPoints_##0##1" },
		new string[1] { "Scenes/GameLevel/EnemyPoints_##0##1" },
		new string[3] { "Scenes/GameLevel/EnemyPoints_##0##1", "Scenes/GameLevel/VIPPoints_##0", "npc/hostage_01_vip" },
		new string[1] { "Scenes/GameLevel/EnemyPoints_##0##1" },
		new string[1] { "Scenes/GameLevel/EnemyPoints_##0##1" },
		new string[1] { "Scenes/GameLevel/EnemyPoints_##0##1" }
	};

	private string[] prefab_common = new string[1] { "Scenes/GameLevel/CameraPrefabs" };

	public virtual void Awake()
	{
		// The overrides are written into ConstInstance itself, so the static getters and other
		// readers of the selection see the test level too.
		if (test_mainLevelIndex != -1)
		{
			ConstInstance.mainLevelSelectIndex = test_mainLevelIndex;
		}
		if (test_subLevelIndex != -1)
		{
			ConstInstance.subLevelSelectIndex = test_subLevelIndex;
		}
		if ((test_mainLevelIndex != -1 || test_subLevelIndex != -1) && Debug.isDebugBuild)
		{
			Debug.LogWarning("[Warring] GameControl 目前在單獨測試模式!!!");
		}
		// This must run after the overrides so the level data matches the level being tested.
		current_level_data = LevelData.getLevelData(ConstInstance.mainLevelSelectIndex, ConstInstance.subLevelSelectIndex);
		gameMode = current_level_data[0];
		for (int i = 0; i < prefab_resource[gameMode].Length; i++)
		{
			string text = prefab_resource[gameMode][i].Replace("##0", level_name[ConstInstance.mainLevelSelectIndex][ConstInstance.subLevelSelectIndex][0]);
			text = text.Replace("##1", level_name[ConstInstance.mainLevelSelectIndex][ConstInstance.subLevelSelectIndex][1]);
			if (Debug.isDebugBuild)
			{
				Debug.Log("prefab_resource=" + text);
			}
			UnityEngine.Object.Instantiate(Resources.Load(prefab_path + text));
		}
		// The prefabs in prefab_common load for every mode, after the mode-specific ones.
		for (int j = 0; j < prefab_common.Length; j++)
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("prefab_common=" + prefab_common[j]);
			}
			UnityEngine.Object.Instantiate(Resources.Load(prefab_path + prefab_common[j]));
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public static string getLevelName()
	{
		return getLevelName(ConstInstance.mainLevelSelectIndex, ConstInstance.subLevelSelectIndex);
	}

	/// <summary>
	/// For example, (1, 0) returns "Stage_Dust_Static_001". Only the base name is used, never the
	/// suffix.
	/// </summary>
	public static string getLevelName(int mainIndex, int subIndex)
	{
		return level_name_prefix + level_name[mainIndex][subIndex][0];
	}

	public static string getLevelMapName()
	{
		return getLevelMapName(ConstInstance.mainLevelSelectIndex, ConstInstance.subLevelSelectIndex);
	}

	public static string getLevelMapName(int mainIndex, int subIndex)
	{
		string text = level_name[mainIndex][subIndex][0];
		// Every base name in level_name contains an underscore. For example, "Jungle_Move_001"
		// gives the prefix "Jungle".
		string text2 = text.Substring(0, text.IndexOf("_"));
		if (Debug.isDebugBuild)
		{
			Debug.LogWarning("LevelResourceLoader levelPrefix = " + text2);
		}
		// This is a linear search. "Jungle" stops at index 1, and the result is
		// Level_Map_Name[buildLocal][1].
		int num = 0;
		while (num < Level_Map_Prefix.Length && !(text2 == Level_Map_Prefix[num]))
		{
			num++;
		}
		// An unknown prefix falls back to column 0 instead of going out of range, and logs an
		// error only in debug builds.
		if (num == Level_Map_Prefix.Length)
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogError("LevelResourceLoader getLevelMapName() Error");
			}
			num = 0;
		}
		return Level_Map_Name[(int)ConstInstance.buildLocal][num];
	}

	public static float getStageParameterBoomPosZ()
	{
		return getStageParameterBoomPosZ(ConstInstance.mainLevelSelectIndex, ConstInstance.subLevelSelectIndex);
	}

	/// <summary>
	/// Only the first float is read. Indices outside the table throw IndexOutOfRangeException,
	/// because nothing is checked here.
	/// </summary>
	public static float getStageParameterBoomPosZ(int mainIndex, int subIndex)
	{
		return level_par_data[mainIndex][subIndex][0];
	}
}
