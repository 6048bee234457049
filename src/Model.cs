/*
 * Model indexes, numbered densely from 0 to 78. Every value is written out, and there are no gaps
 * or duplicates. Unlike EnemyID's blocks of 100, a new member here needs the next free number, 79.
 * From M13 onward, the members of each group are listed alphabetically, so M13_BOMB_BOSS at 41
 * comes before M13_RIFLE_AIM at 42.
 */
using System;
[System.Serializable]
public enum Model
{
	M01_BOMB = 0,
	M01_RIFLE_STAND = 1,
	M01_RIFLE_AIM = 2,
	M01_RIFLE_KNEEL = 3,
	M01_RIFLE_ROLL = 4,
	//---------------
	M02_SNIPER = 5,
	M02_M249 = 6,
	M02_M249_KNEEL = 7,
	//---------------
	M03_KNIFE = 8,
	M03_RPG7 = 9,
	//---------------
	M04_AK47_STAND = 10,
	M04_AK47_AIM = 11,
	M04_AK47_KNEEL = 12,
	M04_EAGLE_STAND = 13,
	M04_EAGLE_KNEEL = 14,
	//---------------
	M05_AWP = 15,
	M05_SHOTGUN = 16,
	//---------------
	M06_BAT = 17,
	M06_GRENADE = 18,
	M06_RPG7 = 19,
	//---------------
	M07_EAGLE_KNEEL = 20,
	M07_EAGLE_STAND = 21,
	M07_GRENADE = 22,
	M07_RIFLE_AIM = 23,
	M07_RIFLE_KNEEL = 24,
	//---------------
	M08_THOMPSON = 25,
	M08_SHOTGUN = 26,
	//---------------
	M09_AXE = 27,
	M09_RPG7 = 28,
	//---------------
	M10_SAW = 29,
	M10_GRENADE = 30,
	M10_RPG7 = 31,
	//---------------
	M11_SNIPER = 32,
	M11_M249 = 33,
	M11_M249_KNEEL = 34,
	//---------------
	M12_AK47_STAND = 35,
	M12_AK47_AIM = 36,
	M12_AK47_KNEEL = 37,
	M12_EAGLE_STAND = 38,
	M12_EAGLE_KNEEL = 39,
	
	M13_BOMB = 40,
	M13_BOMB_BOSS = 41,
	M13_RIFLE_AIM = 42,
	M13_RIFLE_KNEEL = 43,
	M13_RIFLE_ROLL = 44,
	M13_RIFLE_STAND = 45,
	
	M14_M249 = 46,
	M14_M249_BOSS = 47,
	M14_M249_KNEEL = 48,
	M14_SNIPER = 49,
	
	M15_KNIFE = 50,
	M15_RPG7 = 51,
	M15_RPG7_BOSS = 52,
	
	M16_BOMB = 53,
	M16_BOMB_BOSS = 54,
	M16_RIFLE_AIM = 55,
	M16_RIFLE_KNEEL = 56,
	M16_RIFLE_ROLL = 57,
	M16_RIFLE_STAND = 58,
	
	M17_M249 = 59,
	M17_M249_BOSS = 60,
	M17_M249_KNEEL = 61,
	M17_SNIPER = 62,
	
	M18_KNIFE = 63,
	M18_RPG7 = 64,
	M18_RPG7_BOSS = 65,
	
	
	/// <summary>
	/// The M70 pair follows M18 directly at 66 and 67, so these numbers do not follow from the
	/// prefix.
	/// </summary>
	M70_HELICOPTER_NORMAL = 66,
	M70_HELICOPTER_BOSS = 67,
	
	//---------------
	M80_CAMERA = 68,
	/// <summary>
	/// M81_OFFICER and M82_PAJAMAS sit inside the camera run of 68 to 72.
	/// </summary>
	M81_OFFICER = 69,
	M82_PAJAMAS = 70,
	M83_CAMERA = 71,
	M84_CAMERA = 72,
	//---------------
	M90_ANIMAL_BIRD_FLY = 73,
	M90_ANIMAL_BIRD_RUN = 74,
	M91_ANIMAL_DOG = 75,
	M92_ANIMAL_DEER = 76,
	M93_ANIMAL_DOG2 = 77,
	M94_ANIMAL_Android = 78,
}
