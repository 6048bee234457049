/*
 * Static accessors that turn the shared LevelData tables (level, item, weapon, skill, NPC model
 * and achievement data) into typed values. A level is copied out of Level_Data as a flat int
 * array, and the NPC and target helpers index into that array by fixed column numbers and row
 * widths. Weapon getters read fixed columns of a weapon row, and several of them clamp the level
 * index first. Model loading instantiates a prefab from Resources and configures its
 * ModelBodyAnimator from MODELLIST and EQUIPLIST.
 */
using UnityEngine;
using System;


public partial class LevelData : MonoBehaviour {

	//SKILL CONST 
	
	//kind_idx : 0 - move target 1 - static target 2 - barrel 3 - bottle
	public static int getTargetWaveDataStart(int[] _data , int _kind_idx) {
		// _data[_kind_idx+4] is used as a row count. The result skips that many rows of
		// TARGET_NPC_DATA_COL_COUNT, then adds the kind index and TARGET_NPC_DATA_START.
		return _data[_kind_idx+4] * TARGET_NPC_DATA_COL_COUNT + _kind_idx + TARGET_NPC_DATA_START;	
	}

	public static int getTrainingMoveTargetDataStart(int[] _data) {
		int startData = getTargetWaveDataStart(_data , 0);
		// Moves past the move-target section by _data[2] rows of TARGET_WAVE_DATA_COL_COUNT
		// columns.
		return startData + _data[2] * TARGET_WAVE_DATA_COL_COUNT;
	}

	public static int getTrainingBarrelDataStart(int[] _data) {
		int startDataMoveTarget = getTrainingMoveTargetDataStart(_data);
		// The previous section's start position is passed as the kind index, so the formula reads
		// its count from _data[start+4], and the row count added below comes from _data[start+2].
		int startData = getTargetWaveDataStart(_data , startDataMoveTarget);
		return startData + _data[startDataMoveTarget+2] * TARGET_WAVE_DATA_COL_COUNT;
	}

	public static int getTrainingBottleDataStart(int[] _data) {
		int startDataBarrel = getTrainingBarrelDataStart(_data);
		// Uses the same chaining as the barrel lookup, but starts from the barrel section's
		// position.
		int startData = getTargetWaveDataStart(_data , startDataBarrel);
		return startData + _data[startDataBarrel+2] * TARGET_WAVE_DATA_COL_COUNT;
	}

	public static string[] getCharacterData(int _idx) {
		var retData = new string[3];
		string characterData = ItemFullData[3][_idx][ITEM_LARGE_TEXTURE];
		if (Debug.isDebugBuild) Debug.Log("LevelData getCharacterData()=" + characterData);
		// The item-kind-3 large-texture field is split into a 12-character prefix and two 2-digit
		// numbers at offsets 12 and 14, each reduced by 1. For example, a tail of "0302" yields
		// "2" and "1". The string needs at least 16 characters, or Substring throws.
		retData[0] = characterData.Substring(0 , 12);
		retData[1] = string.Empty + (int.Parse(characterData.Substring(12 , 2))-1);
		retData[2] = string.Empty + (int.Parse(characterData.Substring(14 , 2))-1);
		
		return retData;
	}

	public static string getItemDataPrefabName(int _kind , int _idx) {
		return ItemFullData[_kind][_idx][ITEM_PREFAB_NAME];
	}

	public static int[] getItemDataSkillTypeLv(int _idx) {
		// int.Parse throws on a non-numeric cell. The result is {type, level}.
		var skill_type = int.Parse(ItemFullData[3][_idx][CHARACTER_SKILL_TYPE]);
		var skill_lv = int.Parse(ItemFullData[3][_idx][CHARACTER_SKILL_LEVEL]);
		return new int[]{skill_type , skill_lv };
	}	
	
	public static int[] getItemDataSkillDataValue(int _idx) {
		var retData = new int[3];
		int[] skill_type_lv = getItemDataSkillTypeLv(_idx);
		// A skill type of -1 skips the lookup and leaves all three values at 0. TryParse also
		// writes 0 for any cell it cannot parse.
		if (skill_type_lv[0] != -1) {
			int.TryParse(CharacterSkillData[skill_type_lv[0]][skill_type_lv[1]][SKILL_VALUE1] , out retData[0] );
			int.TryParse(CharacterSkillData[skill_type_lv[0]][skill_type_lv[1]][SKILL_VALUE2] , out retData[1] );
			int.TryParse(CharacterSkillData[skill_type_lv[0]][skill_type_lv[1]][SKILL_CD_TIME] , out retData[2] );	
		}
		if (Debug.isDebugBuild) Debug.Log(" getItemDataSkillData - " + retData[0] + ":" + retData[1] + ":" +retData[2]);
		return retData;
	}	

	public static String getSkillTexture(int _idx) {
		return getSkillTexture(getItemDataSkillTypeLv(_idx));
	}

	public static String getSkillTexture(int [] skill_type_lv) {
		// If either part is -1, an empty string is returned instead of indexing
		// CharacterSkillData.
		return (skill_type_lv[0] == -1 || skill_type_lv[1] == -1)? string.Empty : CharacterSkillData[skill_type_lv[0]][skill_type_lv[1]][SKILL_TEXTURE];
	}

	public static float getWeaponShotMode(int _kind , int _idx) {
		return Convert.ToSingle(Weapons_Data_List[_kind][_idx][0]);
	}

	public static float getWeaponReloadTime(int _kind , int _idx , int _lv) {
		// The level is added unchecked to column 26. getWeaponDataReload reads the same columns
		// but clamps the level to 0 or 1.
		return Convert.ToSingle(Weapons_Data_List[_kind][_idx][26 + _lv ]);
	}
	
	public static float getWeaponLoadTime(int _kind , int _idx , int _lv) {
		return Convert.ToSingle(Weapons_Data_List[_kind][_idx][28 + _lv]);
	}

	public static bool getWeaponIsShotgun(int _kind , int _idx) {
		return getWeaponAnimatorDataIndex(_kind, _idx) == AnimatorData.Shotgun;
	}
	public static bool getWeaponIsFireLoad(int _kind , int _idx) {
		// Returns true only when column 1 of the weapon row converts to 2.
		return Convert.ToInt32(Weapons_Data_List[_kind][_idx][1]) == 2;
	}

	public static String getWeaponAnimatorDataControllerName(String model_name, int _kind , int _idx ) {
		
		String controllerPath = AnimatorData.getAnimatorControllerPath( getWeaponAnimatorDataIndex(_kind , _idx), model_name );
		return controllerPath;
	}
	
	                                                       
	public static int getWeaponDataDamage(int _kind , int _idx , int _lv ) {
		// Levels outside 0 to 3 fall back to 0, so damage always comes from one of columns 6 to 9.
		if ( _lv < 0 || _lv > 3 )
			_lv = 0;
		return Convert.ToInt32(Weapons_Data_List[_kind][_idx][6 + _lv]);
	}
	
	public static int getWeaponDataMagazineCount(int _kind , int _idx , int _lv) {
		// Levels other than 0 or 1 fall back to 0, so the magazine count reads column 14 or 15.
		if ( _lv < 0 || _lv > 1 )
			_lv = 0;
		return Convert.ToInt32(Weapons_Data_List[_kind][_idx][14 + _lv]);
	}
	
	public static int getWeaponDataRecoil(int _kind , int _idx , int _lv) {
		// Uses the same 0-or-1 clamp; recoil reads column 19 or 20.
		if ( _lv < 0 || _lv > 1 )
			_lv = 0;
		return Convert.ToInt32(Weapons_Data_List[_kind][_idx][19 + _lv]);
	}

	public static int getWeaponDataReload(int _kind , int _idx , int _lv) {
		// Reads columns 26/27 like getWeaponReloadTime, but clamps the level and converts the
		// value to int.
		if ( _lv < 0 || _lv > 1 )
			_lv = 0;
		return Convert.ToInt32(Weapons_Data_List[_kind][_idx][26 + _lv ]);
	}
	
	public static int getWeaponDataLoad(int _kind , int _idx , int _lv) {
		if ( _lv < 0 || _lv > 1 )
			_lv = 0;
		return Convert.ToInt32(Weapons_Data_List[_kind][_idx][28 + _lv]);
	}
	
	public static int getWeaponDataSinper(int _kind , int _idx ) {
		return Convert.ToInt32(Weapons_Data_List[_kind][_idx][30]);
	}

	public static int getWeaponDataGrenade(int _kind , int _idx ) {
		return Convert.ToInt32(Weapons_Data_List[_kind][_idx][32]);
	}
	/// <summary>
	/// The value in column 34 is what the shotgun and pistol checks compare with AnimatorData
	/// constants, and what the controller path lookup uses.
	/// </summary>
	public static int getWeaponAnimatorDataIndex(int _kind , int _idx ) {
		return Convert.ToInt32(Weapons_Data_List[_kind][_idx][34]);
	}
	public static int getGunShopLayout(int _kind , int _idx ) {
		return Convert.ToInt32(Weapons_Data_List[_kind][_idx][35]);
	}
	
	public static bool isPistolWeapon(int _kind , int _idx) {
		var dataIndex = getWeaponAnimatorDataIndex(_kind, _idx);
		return dataIndex == AnimatorData.Pistol;
	}

	public static UnityScript.Lang.Array getAIData(int AI_ID , int subType ) {
		// AI_ID packs two indices as hundreds and remainder, so 312 reads NPC_AI_DATA[3][12].
		var _i = AI_ID / 100;
		var _j = AI_ID % 100;
		return (UnityScript.Lang.Array)NPC_AI_DATA[_i][_j][subType];
	}
	
	public static int[] getNpcProfileData(int npcID) {
		// Returns a new array, so callers can change the values without altering NPC_PROFILE.
		int[] src = NPC_PROFILE[npcID];
		var valueArr = new int [src.Length];
		for (var i = 0 ; i < src.Length ; i++)
			valueArr[i] = src[i];
		
		return valueArr;
	}
	
	public static int[] getLevelData() {
		// Uses the main and sub level selection currently held by ConstInstance.
		return getLevelData(ConstInstance.mainLevelSelectIndex, ConstInstance.subLevelSelectIndex);
	}

	public static int[] getLevelData(int mainIndex, int subIndex) {
		// Each call converts every cell into a fresh int array, so decreaseNpcCount only changes
		// the caller's copy.
		object[] src = Level_Data[mainIndex][subIndex];
		var valueArr = new int [src.Length];
		for (var i = 0 ; i < src.Length ; i++)
			valueArr[i] = Convert.ToInt32(src[i]);
		
		return valueArr;
	}

	public static GameObject LoadModelPrefab(int NpcIdx,  int EquipIdx1, int EquipIdx2 , int animator_idx) {
		// In the MODELLIST row, column 0 names the prefab, and columns 1 and 2 give the model
		// indices passed to SetModelIndex.
		var _display = GameObject.Instantiate(Resources.Load( "Prefab/npc/" + MODELLIST[NpcIdx][0] )) as GameObject;
		if ( _display != null ) {
			ModelBodyAnimator _modelAnimator = _display.GetComponent<ModelBodyAnimator>();
			_modelAnimator.SetModelIndex(Convert.ToInt32(MODELLIST[NpcIdx][1]), Convert.ToInt32(MODELLIST[NpcIdx][2]) , animator_idx);
			// An equipment index of -1 is passed as an empty weapon name.
			_modelAnimator.SetWeaponName("prefab/weapons/", (EquipIdx1 == -1 )? string.Empty : EQUIPLIST[EquipIdx1] , (EquipIdx2 == -1 )? string.Empty : EQUIPLIST[EquipIdx2]);
			String animatorControllerPath = AnimatorData.getAnimatorControllerPath( animator_idx, Convert.ToString(MODELLIST[NpcIdx][0]) );
			// The controller is replaced only when AnimatorData returns a non-empty path.
			if ( animatorControllerPath != String.Empty )
				_modelAnimator.setAnimatorController( Resources.Load(animatorControllerPath) as RuntimeAnimatorController );
		}
		else if ( Debug.isDebugBuild ) Debug.LogError( "LoadModelPrefab : " + MODELLIST[NpcIdx][0] + "  is Empty!");
		return _display;
	}

	public static GameObject LoadModelPrefab(int NpcIdx) {
		var _display = GameObject.Instantiate(Resources.Load( "Prefab/npc/" + MODELLIST[NpcIdx][0] )) as GameObject;
		// Performs the same instantiation as the overload above, but leaves the model, weapons and
		// animator unconfigured.
		if ( _display != null ) {} 
		else if ( Debug.isDebugBuild ) Debug.LogError( "LoadModelPrefab : " + MODELLIST[NpcIdx][0] + "  is Empty!");
		return _display;
	}
	
	public static int getNpcLevelColumnData(int [] leveldata , int npcIdx , int col) {
		// Each NPC occupies NPC_DATA_COL_COUNT consecutive ints. For example, with a row width of
		// 30, NPC 2's HP (column 21) is at 2*30+21 = 81.
		return leveldata[npcIdx * NPC_DATA_COL_COUNT + col];
	}

	public static int getNpcModel(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 13);
	}
	
	public static int getNpcAnimatorIdx(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 14);
	}
	
	public static int getNpcEquipment1(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 15);
	}
	
	public static int getNpcEquipment2(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 16);
	}
	
	public static int getNpcProfile(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 17);
	}
	
	public static int getNpcPointKind(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 18);
	}
	
	public static int getNpcWaveStart(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 19);
	}
	
	public static int getNpcAttack(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 20);
	}
	
	public static int getNpcHP(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 21);
	}
	
	public static int getNpcCount(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 22);
	}

	public static void decreaseNpcCount(int [] leveldata, int npcIdx) {
		// Decrements column 22 in place, the same cell that getNpcCount reads.
		leveldata[npcIdx * NPC_DATA_COL_COUNT + 22]--;
	}
	
	public static int getNpcCountLimit(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 23);
	}

	public static int getNpcWeight(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 24);
	}

	public static int getNpcMoney(int [] leveldata, int npcIdx) {
		// Money is column 26 and score is column 25.
		return getNpcLevelColumnData(leveldata , npcIdx , 26);
	}
	
	public static int getNpcScore(int [] leveldata, int npcIdx) {
		return getNpcLevelColumnData(leveldata , npcIdx , 25);
	}




	public static String getAchieveimentName(int _achieveimentID) {
		// Achievement IDs come in groups of three. ID 7 is entry 2 with tier index 1, so the name
		// is entry 2's text followed by "2".
		int achieveNum = _achieveimentID/3;
		int achieveTypeIndex = _achieveimentID%3;
		String achievementName = achievementString[(int)ConstInstance.buildLocal][achieveNum][0]+(achieveTypeIndex+1);
		
		return achievementName;
	}
	
	public static String getAchieveimentDescription(int _achieveimentID) {
		int achieveNum = _achieveimentID/3;
		// Replaces the "##1" placeholder in the localized description with this ID's target value.
		String desc = achievementString[(int)ConstInstance.buildLocal][achieveNum][1].Replace( "##1" , string.Empty + Archievement_Value[_achieveimentID]);
		return desc;
	}
	
	public static int getAchieveimentTargetValue(int _achieveimentID) {
		return Archievement_Value[_achieveimentID];
	}
	
	public static String getAchieveimentAwardName() {
		// Strings are selected by the build locale, cast to an int index.
		return achievementUIString[(int)ConstInstance.buildLocal][0];
	}
	
	public static int getAchieveimentAwardValue(int _achieveimentID) {
		return Archievement_Award[_achieveimentID];
	}
	
	
	public static String getAchieveimentCompletedString() {
		return achievementUIString[(int)ConstInstance.buildLocal][1];
	}
}
