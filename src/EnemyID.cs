/*
 * Enemy identifiers grouped into blocks that start at multiples of 100. Within a block, a member
 * with no explicit value takes the previous value plus one. Because of this, inserting a member in
 * the middle of a block renumbers every member after it in that block, and any stored number would
 * then name a different member. A block can grow to 100 entries before it collides with the next
 * one. Blocks are not in prefix order: E70 starts at 300, while E04 starts at 600.
 */
using System;

[System.Serializable]
public enum EnemyID
{
	E01_BOMB_FORWARD_1 			= 0,
	E01_RIFLE_STAND_FORWARD_2 	= 1,
	E01_RIFLE_AIM_FORWARD_3 	= 2,
	E01_RIFLE_KNEEL_FORWARD_4 	= 3,
	E01_RIFLE_ROLL_FORWARD_5 	= 4,
	
	/// <summary>
	/// The up-facing members carry explicit values 5 to 8, so they continue straight on from the
	/// forward members.
	/// </summary>
	E01_BOMB_UP_1				= 5,
	E01_RIFLE_STAND_UP_2		= 6,
	E01_RIFLE_AIM_UP_3			= 7,
	E01_RIFLE_KNEEL_UP_4		= 8,
	//------------------	
	E02_M249_FORWARD_6 	= 100,
	E02_M249_KNEEL_FORWARD_7 	,
	E02_SNIPER_FORWARD_8 	,

	/// <summary>
	/// Counting continues across the blank line, so this member is 103 and E02_SNIPER_UP_6 is 104.
	/// </summary>
	E02_M249_UP_5				,
	E02_SNIPER_UP_6				,
	//------------------	
	E03_KNIFE_ZOMBIE_1 = 200,
	E03_KNIFE_ZOMBIE_2 			,
	E03_RPG7_FORWARD_9 		,
	E03_RPG7_UP_7				,
	//------------------
	E70_HELICOPTER_NORMAL_FLY_1 = 300,
	E70_HELICOPTER_NORMAL_FLY_2 ,
	//------------------	
	E80_CAMERA		= 400,
	/// <summary>
	/// The M-prefixed members stay in the E80 block: M81_OFFICER is 401 and M82_PAJAMAS is 402.
	/// </summary>
	M81_OFFICER,
	M82_PAJAMAS,
	E83_CAMERA,
	E84_CAMERA,
	//------------------	
	E90_ANIMAL_BIRD_FLY			= 500,	
	E90_ANIMAL_BIRD_RUN			,	
	E91_ANIMAL_DOG				,	
	E92_ANIMAL_DEER				,	
	E93_ANIMAL_DOG2				,	
	E94_ANIMAL_Android			,	
	//------------------	
	E04_AK47_STAND				= 600,
	E04_AK47_AIM				,
	E04_AK47_KNEEL				,
	E04_EAGLE_STAND				,
	E04_EAGLE_KNEEL				,
	E04_AK47_STAND_UP_2			, 	//	XXX_UP_2 表示會舉槍
	E04_EAGLE_STAND_UP_2		,
	
	//------------------	
	E05_AWP						= 700,
	E05_SHOTGUN					,
	E05_AWP_UP_5				,
	E05_SHOTGUN_UP_5			,
	//------------------	
	E06_BAT_ZOMBIE_1			= 800,
	E06_GRENADE_FORWARD_1,
	E06_RPG7_FORWARD_9,
	E06_RPG7_UP_7,
	//------------------	
	E07_EAGLE_KNEEL				= 900,
	E07_EAGLE_STAND				,
	E07_GRENADE					,
	E07_RIFLE_AIM				,
	E07_RIFLE_KNEEL				,
	E07_RIFLE_AIM_UP			,
	E07_EAGLE_STAND_UP			,
	//------------------	
	E08_THOMPSON				= 1000,
	E08_SHOTGUN					,
	E08_THOMPSON_UP				,
	E08_SHOTGUN_UP				,
	//------------------	
	E09_AXE						= 1100,
	E09_RPG7					, 
	E09_RPG7_UP					, 
	//------------------	
	E10_SAW_ZOMBIE_1			= 1200,	
	E10_GRENADE_FORWARD_1		,	
	E10_RPG7_FORWARD_9			, 
	E10_RPG7_UP_7				, 
	//------------------	
	E11_M249_FORWARD_6			= 1300,
	E11_M249_KNEEL_FORWARD_7	,
	E11_SNIPER_FORWARD_8		,
	
	E11_M249_UP_5				,
	E11_SNIPER_UP_6				,

	//------------------	
	E12_AK47_STAND				= 1400,
	E12_AK47_AIM				,
	E12_AK47_KNEEL				,
	E12_EAGLE_STAND				,
	E12_EAGLE_KNEEL				,
	E12_AK47_STAND_UP_2			, 	//	XXX_UP_2 表示會舉槍
	E12_EAGLE_STAND_UP_2		,
	
	//------------------	
	
	//Boss
	E13_BOMB_FORWARD_1 			= 1500,
	E13_RIFLE_STAND_FORWARD_2 	,
	E13_RIFLE_AIM_FORWARD_3 	,
	E13_RIFLE_KNEEL_FORWARD_4 	,
	E13_RIFLE_ROLL_FORWARD_5 	,
	
	E13_BOMB_UP_1				,
	E13_RIFLE_STAND_UP_2		,
	E13_RIFLE_AIM_UP_3			,
	E13_RIFLE_KNEEL_UP_4		,
	
	/// <summary>
	/// Counted from 1500 through the nine members before it, this member is 1509.
	/// </summary>
	E13_BOMB_BOSS				,
	//------------------	
	E14_M249_FORWARD_6 			= 1600,
	E14_M249_KNEEL_FORWARD_7 	,
	E14_SNIPER_FORWARD_8 	,

	E14_M249_UP_5				,
	E14_SNIPER_UP_6				,
	
	/// <summary>
	/// Counted from 1600 through the five members before it, this member is 1605.
	/// </summary>
	E14_M249_BOSS				,
	//------------------	
	E15_KNIFE_ZOMBIE_1 			= 1700,
	E15_KNIFE_ZOMBIE_2 			,
	E15_RPG7_FORWARD_9 			,
	E15_RPG7_UP_7				,
	
	/// <summary>
	/// Counted from 1700, this member is 1704.
	/// </summary>
	E15_RPG7_BOSS				,
	//------------------	
	//------------------	
	E16_BOMB_FORWARD_1 			= 1800,
	E16_RIFLE_STAND_FORWARD_2 	,
	E16_RIFLE_AIM_FORWARD_3 	,
	E16_RIFLE_KNEEL_FORWARD_4 	,
	E16_RIFLE_ROLL_FORWARD_5 	,
	
	E16_BOMB_UP_1				,
	E16_RIFLE_STAND_UP_2		,
	E16_RIFLE_AIM_UP_3			,
	E16_RIFLE_KNEEL_UP_4		,
	
	/// <summary>
	/// This member mirrors E13: it is 1809.
	/// </summary>
	E16_BOMB_BOSS				,
	//------------------	
	E17_M249_FORWARD_6 			= 1900,
	E17_M249_KNEEL_FORWARD_7 	,
	E17_SNIPER_FORWARD_8 		,

	E17_M249_UP_5				,
	E17_SNIPER_UP_6				,
	
	E17_M249_BOSS				,
	//------------------	
	E18_KNIFE_ZOMBIE_1 			= 2000,
	E18_KNIFE_ZOMBIE_2 			,
	E18_RPG7_FORWARD_9 			,
	E18_RPG7_UP_7				,
	
	E18_RPG7_BOSS				,
}
