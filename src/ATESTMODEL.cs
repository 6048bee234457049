/*
 * Names eight test character setups, in the same order as the rows of
 * TestLoadCharacterAnimator.ATESTMODELLIST; Max counts them.
 */
using System;

[System.Serializable]
public enum ATESTMODEL
{ 
	character_01_00_00_assault,
	character_01_00_00_snipe,
	character_01_01_00_assault,
	character_01_01_00_pistol,
	character_01_02_00_assault,
	character_01_02_01_assault,
	character_01_03_00_assault,
	character_01_03_00_grenade,
	Max
}
