/*
 * Enemy categories. FORWARD kinds take 0 to 7, with the kneeling variants at 5 to 7. UP kinds take
 * 100 to 104. Each remaining category has its own multiple of 100, from ZOMBIE at 200 to BOMB_BOSS
 * at 700.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum EnemyKind
{
	//FORWARD
	FORWARD_All_DISTANCE = 0,
	FORWARD_SHORT_MIDDLE = 1,
	FORWARD_MIDDLE_LONG = 2,
	FORWARD_GRENADE = 3,
	FORWARD_RPG7 = 4,
	FORWARD_All_DISTANCE_KNEEL = 5,
	FORWARD_SHORT_MIDDLE_KNEEL = 6,
	FORWARD_MIDDLE_LONG_KNEEL = 7,
	//UP
	UP_All_DISTANCE = 100,
	UP_SHORT_MIDDLE = 101,
	UP_MIDDLE_LONG = 102,
	UP_GRENADE = 103,
	UP_RPG7 = 104,

	//ZOMBIE
	ZOMBIE = 200,

	//HOSTAGE
	HOSTAGE = 300,
	
	//Animal
	ANIMAL_RUN = 400,
	ANIMAL_FLY = 401,
	
	//Fly
	FLY = 500,
	
	//BOSS
	BOSS = 600,
	
	
	BOMB_BOSS = 700,
}
