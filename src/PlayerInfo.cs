/*
 * Holds one player's combat stats, ammo counts, currency and purchase flags in a serializable
 * object. resetGameInfo sets hp from item data, loads ammo through getEquipmentInfo and zeroes the
 * match counters, after which the update methods and applyDamage accumulate stats during play.
 * updateEquipmentInfo writes leftover non-pistol ammo back into ConstInstance.StoreItemData, and
 * checkSupplyInfo reports what could be refilled. The per-slot arrays are indexed by equipment
 * slot, where an EquipmentIndex of -1 marks an empty slot.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class PlayerInfo {
	public float hp;

	public float defent;
	public int kill;
	public int casualtyCount;
	public int hitCount;
	public int totalShotCount;
	public int headShotCount;
	public int killMoney;
	public int killScore;
	public int casualtyMoney;
	public int casualtyScore;
	public float totalHurt;
	public int hitItemCount;

	public int[] bulletCurrentCount;
	public int[] bulletCurrentTotal;
	public int[] weaponKills;

	public int bestHitCombo;
	public int currentHitCombo;

	public int gunDoubleKill;
	public int bombTripleKill;
	
	public int currentFlashedKillCombo;
	public int bestFlashedKillCombo;
	public int headShotKill;


	public int cashDefaultValue;
	public int cash;

	public int coinDefaultValue;
	public int coin;

	public string EquipmentDefaultValue = "0,0,0,0";
	public int[] EquipmentIndex;
	
	public int showHelpCntDefaultValue = 3;
	public int showHelpCnt = 3;

	public bool freeBulletDefaultValue;
	public bool freeBullet;

	public bool freeGrenadeDefaultValue;
	public bool freeGrenade;

	public bool vipPackDefaultValue;
	public bool vipPack;

	public bool unlockAllStagesDefaultValue;
	public bool unlockAllStages;


	/// <summary>
	/// Caps healing in updateHP and sets the hp threshold that checkSupplyInfo compares against.
	/// </summary>
	[System.NonSerialized()] public static float MAX_HP = 100;

	public PlayerInfo(){
		// Four slots, though the ammo loops only visit slots 0 to 2.
		EquipmentIndex = new int[4];
		bulletCurrentCount = new int[4];
		bulletCurrentTotal = new int[4];
		weaponKills = new int[3];
		showHelpCnt = showHelpCntDefaultValue;
	}

	public virtual int[] getResult(){
		// Slot 0 is filled in below; the remaining order is fixed and read by position.
		int[] _result = { 0, hitCount, kill, headShotCount, totalShotCount, killScore, killMoney, hitItemCount, casualtyCount, casualtyScore, casualtyMoney };
		// Rounds the float damage total, so 12.6 gives 13.
		_result[0] = System.Convert.ToInt32(Mathf.RoundToInt(totalHurt));

		return _result;
	}

	public virtual void resetGameInfo(){
		// Hp comes from slot 3's item row, parsed as an int. EquipmentIndex must already be set,
		// since getEquipmentInfo reads it next.
		hp = int.Parse(LevelData.ItemFullData[3][ConstInstance.getLevelDataEquipmentID(3)][LevelData.CHARACTER_HP]);
		getEquipmentInfo();
		kill = 0;
		casualtyCount = 0;
		hitCount = 0;
		totalShotCount = 0;
		headShotCount = 0;
		totalHurt = 0;
		
		killMoney = 0;
		killScore = 0;
		casualtyMoney = 0;
		casualtyScore = 0;
		hitItemCount = 0;
		weaponKills = new int[3];
		
		bestHitCombo = 0;
		currentHitCombo = 0;
		
		gunDoubleKill = 0;
		bombTripleKill = 0;
		
		currentFlashedKillCombo = 0;
		bestFlashedKillCombo = 0;
		headShotKill = 0;
	}
	
	public virtual void updateHP(float _hp){
		hp = Mathf.Min(MAX_HP, hp + _hp);
	}

	
	public virtual void addSupplyBullet(int idx){
		// Empty slots (-1) get nothing.
		if (EquipmentIndex[idx] >= 0){
			// Slot 2 and weapons with a reload time of -1 take supply straight into the loaded
			// count; the rest add to the reserve. Both are capped at 999.
			if (idx == 2){
				bulletCurrentCount[idx] = Mathf.Min(999, bulletCurrentCount[idx] + int.Parse(LevelData.ItemFullData[idx][ConstInstance.getLevelDataEquipmentID(idx)][LevelData.ITEM_SUBITEM_SUPPLY]));
			} else if (LevelData.getWeaponReloadTime(idx, EquipmentIndex[idx], 0) == -1){
				bulletCurrentCount[idx] = Mathf.Min(999, bulletCurrentCount[idx] + int.Parse(LevelData.ItemFullData[idx][ConstInstance.getLevelDataEquipmentID(idx)][LevelData.ITEM_SUBITEM_SUPPLY]));
			} else {
				bulletCurrentTotal[idx] = Mathf.Min(999, bulletCurrentTotal[idx] + int.Parse(LevelData.ItemFullData[idx][ConstInstance.getLevelDataEquipmentID(idx)][LevelData.ITEM_SUBITEM_SUPPLY]));
			}
		}
	}
	
	public virtual void getEquipmentInfo(){
		// Fresh arrays, so counts from a previous match never carry over.
		bulletCurrentCount = new int[4];
		bulletCurrentTotal = new int[4];
		for (int i = 0; i < 3; i++){
			if (Debug.isDebugBuild) Debug.Log("PlayerInfo getEquipmentInfo() EquipmentIndex[i]=" + EquipmentIndex[i]);
			if (EquipmentIndex[i] != -1){
				// The stored reserve from StoreItemData is the starting total.
				bulletCurrentTotal[i] = ConstInstance.StoreItemData[i][EquipmentIndex[i]][2];
				if (bulletCurrentTotal[i] != 0){
					int _num = LevelData.getWeaponDataMagazineCount(i, ConstInstance.getLevelDataEquipmentID(i), ConstInstance.getStoreItemDataMagazineCount(i, EquipmentIndex[i]));
					
					// Fills one magazine from the reserve. With a magazine of 30 and a reserve of
					// 100, the loaded count becomes 30.
					int _bullet = Mathf.Min(_num - bulletCurrentCount[i], bulletCurrentTotal[i]);
					bulletCurrentCount[i] += _bullet;
					// Pistols keep the full reserve, so 100 stays 100, while other weapons drop to
					// 70.
					if (!LevelData.isPistolWeapon(i,ConstInstance.getLevelDataEquipmentID(i))){
						bulletCurrentTotal[i] -= _bullet;
					}
				}
			}
			if (Debug.isDebugBuild) Debug.Log("PlayerInfo getEquipmentInfo() bullet = "+bulletCurrentCount[i]+"/"+bulletCurrentTotal[i]);
		}
	}
	
	public virtual bool updateEquipmentInfo(){
		bool _hasMoreToTake = false;
		
		for (int i = 0; i < 3; i++){
			if (EquipmentIndex[i] != -1 && !LevelData.isPistolWeapon(i,ConstInstance.getLevelDataEquipmentID(i))){
				// Saves loaded plus reserve, capped at the item limit. With a limit of 200 and 30
				// + 70 = 100, it saves 100.
				ConstInstance.StoreItemData[i][EquipmentIndex[i]][2] = Mathf.Min(int.Parse(LevelData.ItemFullData[i][ConstInstance.getLevelDataEquipmentID(i)][LevelData.ITEM_SUBITEM_LIMIT]), bulletCurrentTotal[i] + bulletCurrentCount[i]);
				ConstInstance.updateFreeAmmo(i, EquipmentIndex[i]);
				// Below the limit, so the caller is told more ammo can be taken.
				if (ConstInstance.StoreItemData[i][EquipmentIndex[i]][2] < int.Parse(LevelData.ItemFullData[i][ConstInstance.getLevelDataEquipmentID(i)][LevelData.ITEM_SUBITEM_LIMIT])) { _hasMoreToTake = true; }
			}
		}
		return _hasMoreToTake;
	}
	
	public virtual bool[] checkSupplyInfo(){
		bool[] _supply = new bool[3];
		for (int i = 0; i < 3; i++){
			if (EquipmentIndex[i] != -1 && !LevelData.isPistolWeapon(i,ConstInstance.getLevelDataEquipmentID(i))){
				// Pistols and empty slots never report a need for supply.
				if (bulletCurrentTotal[i] + bulletCurrentCount[i] < int.Parse(LevelData.ItemFullData[i][ConstInstance.getLevelDataEquipmentID(i)][LevelData.ITEM_SUBITEM_LIMIT])){
					_supply[i] = true;
				}
			}
		}
		// Flag 1 merges slots 0 and 1. Flag 0 is then reused for hp below MAX_HP, and flag 2 stays
		// as computed.
		_supply[1] = (_supply[0] || _supply[1]);
		_supply[0] = (hp < MAX_HP);
		return _supply;
	}
	
	public virtual void updatePlayerCash(int updateCash){
		if (Debug.isDebugBuild) Debug.Log("PlayerInfo updatePlayerCash() cash = "+cash+"+"+updateCash);
		cash += updateCash;
	}

	public virtual void updatePlayerCoin(int updateCoin){
		if (Debug.isDebugBuild) Debug.Log("PlayerInfo updatePlayerCoin() coin = "+coin+"+"+updateCoin);
		coin += updateCoin;
	}

	public virtual void updateShowHelpCnt(){
		if (Debug.isDebugBuild) Debug.Log("PlayerInfo updateShowHelpCnt() showHelpCnt = "+showHelpCnt);
		// Floored at 0, so repeated calls stop counting down.
		showHelpCnt--;
		if (showHelpCnt < 0) {
			showHelpCnt = 0;
		}
	}
	
	public virtual void updateKill(){
		kill++;
	}

	public virtual void updateShot(){
		totalShotCount++;
	}
	
	public virtual void updateHit(bool isHit){
		if (isHit){
			hitCount++;
			currentHitCombo++;
			if (currentHitCombo > bestHitCombo){
				bestHitCombo = currentHitCombo;
			}
		} else {
			// A miss ends the current streak; bestHitCombo keeps the record.
			currentHitCombo = 0;
		}
	}
	
	public virtual void updateheadShot(){
		headShotCount++;
	}
	
	public virtual bool applyDamage(float damage){
		// Hp is clamped at 0, but totalHurt adds the full damage even beyond what hp remained.
		hp = Mathf.Max(0, hp - damage);
		totalHurt += damage;
		// Returns false once hp falls below 0.5, treating the player as dead.
		if (hp < 0.5f) return false;
		return true;
	}
}
