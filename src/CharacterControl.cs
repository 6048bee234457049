/*
 * Drives a showcase character: it loads the character prefab, strips its gameplay parts and
 * re-parents it under this object, then equips a weapon and its animator controller. Animator
 * controllers and weapon instances are cached by name in two hashtables. A load counter goes up
 * with each new model or weapon instance, and it triggers a purge of idle weapons. The saveLast
 * fields hold the last equipment choice, which is reused when a model is rebuilt or a weapon is
 * upgraded. While isShow is set, Update cycles the idle pose at random.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable()]
public class CharacterControl : MonoBehaviour
{
	/// <summary>
	/// Caches loaded controllers by resource name. It is never purged, so each controller is loaded
	/// at most once.
	/// </summary>
	public Hashtable controllerHT = new Hashtable();
	/// <summary>
	/// Holds weapon instances keyed by prefab name. Every entry except the equipped one sits
	/// inactive under this transform.
	/// </summary>
	public Hashtable weaponHT = new Hashtable();
	public string characterName;
	public ModelBodyAnimator bodyScript;
	public ModelAnimator animatorScript;
	public GameObject weaponObject;
	public GameObject characterObject;
	public string saveGunResPath;
	public int saveLastKind;
	public int saveLastEquipIdx;
	public int saveLastStoreItemIdx;
	public bool isShow = true;
	/// <summary>
	/// Seconds between random pose changes. timeToChangeActCnt counts up toward it and can be
	/// pushed negative to stretch a pose.
	/// </summary>
	public float timeToChangeAct = 3;
	public float timeToChangeActCnt;
	public int actState;
	[NonSerialized]
	public static int CC_AIM;
	[NonSerialized]
	public static String[] actName = new String[] { "Aim", "Idle", "Victory" };
	[NonSerialized]
	public static int CC_IDLE = 1;
	[NonSerialized]
	public static int CC_VICTORY = 2;
	
	/// <summary>
	/// Counts new character and weapon instantiations since the last purge in
	/// setAnimatorControllerAndWeapon.
	/// </summary>
	private int loadObjCnt;
	
	
	public new void Start()
	{
		// The character row comes from equipment slot 3. Field 0 is the prefab name, and fields 1
		// and 2 are parsed as the model and texture indexes. The weapon comes from slot 0 with
		// kind 0.
		string[] characterData = LevelData.getCharacterData(ConstInstance.getLevelDataEquipmentID(3));
		saveLastKind = 0;
		saveLastEquipIdx = ConstInstance.getLevelDataEquipmentID(0);
		saveLastStoreItemIdx = ConstInstance.getEquipmentIndex(0);
		createCharacterModel(characterData[0], int.Parse(characterData[1]), int.Parse(characterData[2]), 0, saveLastEquipIdx, saveLastStoreItemIdx);
		loadObjCnt = 0;
	}
	
	public new void Update()
	{
		if (isShow)
		{
			timeToChangeActCnt += Time.deltaTime;
			if (timeToChangeActCnt > timeToChangeAct)
			{
				timeToChangeActCnt = 0;
				// The integer Range excludes its upper bound, so this yields only 0 (Aim) or 1
				// (Idle). Victory is reached only through setAnimatoriVictory.
				actState = UnityEngine.Random.Range(0, CC_VICTORY);
				if (actState == CC_IDLE)
				{
					// Idle starts the next cycle below zero, so it lasts 3 to 6 seconds instead of
					// 3.
					timeToChangeActCnt -= UnityEngine.Random.Range(0f, 3f);
				}
				setAnimatorAct(actState);
			}
		}
	}

	public new void setAnimatorAct(int _idx)
	{
		if (animatorScript)
		{
			animatorScript.Play(actName[_idx]);
		}
	}
	
	public new IEnumerator setAnimatoriVictory()
	{
		actState = 1;
		// A negative counter holds the victory pose. Starting from -10 to -5, the next random
		// change comes 8 to 13 seconds later.
		timeToChangeActCnt = UnityEngine.Random.Range(-10f, -5f);
		setAnimatorAct(CC_IDLE);
		// Idle plays first and victory 0.3 s later, so the victory animation is restarted from the
		// idle state.
		yield return new WaitForSeconds(0.3f);
		setAnimatorAct(CC_VICTORY);
	}
	
	public new void setAnimatorControllerAndWeapon(int equip_kind, int equip_idx, int store_item_idx)
	{
		setAnimatorController(equip_kind, equip_idx, store_item_idx);
		setWeapon(equip_kind, equip_idx, store_item_idx);
		// Once five or more objects have been created, every cached weapon except the equipped one
		// is destroyed. The cache is rebuilt with that one entry, and unreferenced assets are
		// unloaded.
		if (loadObjCnt >= 5)
		{
			loadObjCnt = 0;
			string value;
			GameObject go;
			foreach (string value_loopVariable in weaponHT.Keys)
			{
				value = (string)value_loopVariable;
				if (weaponObject.name != value)
				{
					go = weaponHT[value] as GameObject;
					Destroy(go);
				}
			}
			weaponHT.Clear();
			weaponHT.Add(weaponObject.name, weaponObject);
			Resources.UnloadUnusedAssets();
		}
	}
	
	public new void setAnimatorController(int equip_kind, int equip_idx, int store_item_idx)
	{
		RuntimeAnimatorController animatorController = null;
		string AnimatorController = LevelData.getWeaponAnimatorDataControllerName(characterName, equip_kind, equip_idx);
		// The controller name depends on characterName, so it must be set before this runs.
		// createCharacterModel does that.
		if (controllerHT.ContainsKey(AnimatorController))
		{
			animatorController = controllerHT[AnimatorController] as RuntimeAnimatorController;
		}
		else
		{
			animatorController = (RuntimeAnimatorController)(Resources.Load(AnimatorController));
			controllerHT[AnimatorController] = animatorController;
		}
		bodyScript.setAnimatorController(animatorController);
		int dataIndex = LevelData.getWeaponAnimatorDataIndex(equip_kind, equip_idx);
		// The animator data index comes from the weapon kind and index alone, not from the
		// character.
		animatorScript.initAnimatorData(AnimatorData.getAnimatorData(dataIndex), dataIndex);
	}
	
	public new void setWeapon(int equip_kind, int equip_idx, int store_item_idx)
	{
		// Parks the weapon that was equipped before, inactive under this object, so it stays
		// cached while the new one is attached.
		checkWeapon();
		string prefbName = LevelData.getItemDataPrefabName(equip_kind, equip_idx);
		GameObject go = null;
		GameObject res;
		if (weaponHT.ContainsKey(prefbName))
		{
			go = weaponHT[prefbName] as GameObject;
		}
		else
		{
			// A cache miss loads from the body script's gunResPath, so bodyScript must already be
			// assigned. The new instance is named after its prefab so the cache key matches the
			// purge check.
			res = (GameObject)Resources.Load((bodyScript.gunResPath + prefbName), typeof(GameObject));
			go = (GameObject)Instantiate(res);
			go.name = prefbName;
			weaponHT[prefbName] = go;
			// The physics body is removed so the held weapon is not simulated.
			if (go.rigidbody)
			{
				Destroy(go.rigidbody);
			}
			loadObjCnt++;
		}
		weaponObject = go;
		weaponObject.SetActive(true);
		if (bodyScript)
		{
			bodyScript.setRighrWeaponGO(go);
		}
		ModelWeaponBase modelWeaponBase = go.GetComponent<ModelWeaponBase>();
		modelWeaponBase.setModelBodyScript(bodyScript);
		modelWeaponBase.delAllCollider();
		// Four upgrade states are read from the store item: sniper, recoil, grenade and magazine
		// count, in the slot order that upgradeWeapon expects.
		int[] weaponUpdateData = {
			ConstInstance.getStoreItemDataSinperState(equip_kind, store_item_idx)
			, ConstInstance.getStoreItemDataRecoilState(equip_kind, store_item_idx)
			, ConstInstance.getStoreItemDataGrenadeState(equip_kind, store_item_idx)
			, ConstInstance.getStoreItemDataMagazineCountState(equip_kind, store_item_idx)
		};
		upgradeWeapon(go, weaponUpdateData);
		// Stores the choice so updateWeapon and the three-argument createCharacterModel can reuse
		// it.
		saveLastKind = equip_kind;
		saveLastEquipIdx = equip_idx;
		saveLastStoreItemIdx = store_item_idx;
	}

	public new void updateWeapon()
	{
		// Re-reads the upgrade states for the saved equipment, for instance after a purchase,
		// without reloading the weapon.
		upgradeWeapon(weaponObject, getWeaponUpdateData());
	}
	
	public new int[] getWeaponUpdateData()
	{
		int[] weaponUpdateData = {
			ConstInstance.getStoreItemDataSinperState(saveLastKind, saveLastStoreItemIdx)
			, ConstInstance.getStoreItemDataRecoilState(saveLastKind, saveLastStoreItemIdx)
			, ConstInstance.getStoreItemDataGrenadeState(saveLastKind, saveLastStoreItemIdx)
			, ConstInstance.getStoreItemDataMagazineCountState(saveLastKind, saveLastStoreItemIdx)
		};
		return weaponUpdateData;
	}
	
	public new void upgradeWeapon(GameObject _go, int[] _weapon_lv)
	{
		if (_go != null)
		{
			ModelWeapon mw = _go.GetComponent<ModelWeapon>();
			if (mw)
			{
				// Each of the first four states maps to 1 if it equals 2 and to 0 otherwise. For
				// example, {2,0,1,2} becomes {1,0,0,1}. The mapping is written into the passed
				// array itself, which needs at least four elements, and that array becomes
				// moduleLv.
				int[] _tmp = new int[4];
				_tmp = _weapon_lv;
				for (int i = 0; i < 4; i++)
				{
					if (_tmp[i] == 2)
					{
						_tmp[i] = 1;
					}
					else
					{
						_tmp[i] = 0;
					}
				}
				mw.moduleLv = _tmp;
				mw.init();
			}
		}
	}
	
	public new void checkWeapon()
	{
		if (weaponObject != null)
		{
			// Re-parenting under this object keeps the weapon alive when the character model
			// holding it is destroyed.
			weaponObject.transform.parent = transform;
			weaponObject.SetActive(false);
		}
	}
	
	public new void checkHasModel()
	{
		if (characterObject)
		{
			Destroy(characterObject);
		}
	}
	
	public new GameObject createCharacterModel(string model_name, int model_idx, int texture_idx)
	{
		// Rebuilds the model with the last saved equipment.
		return createCharacterModel(model_name, model_idx, texture_idx, saveLastKind, saveLastEquipIdx, saveLastStoreItemIdx);
	}
	
	public new GameObject createCharacterModel(string model_name, int model_idx, int texture_idx, int equip_kind, int equip_idx, int store_item_idx)
	{
		GameObject npcModel;
		// If the same prefab name, model index and texture index are already shown, nothing
		// changes and null is returned. Callers cannot tell this case from a failed load by the
		// result alone.
		if (characterObject && bodyScript.index == model_idx && bodyScript.textutrIndex == texture_idx && characterName == model_name)
		{
			npcModel = null;
		}
		else
		{
			// The old model is destroyed before the new one is created. loadObjCnt counts the new
			// instance toward the purge threshold.
			checkHasModel();
			npcModel = (GameObject)Instantiate(Resources.Load("Prefab/npc/" + model_name));
			loadObjCnt++;
			characterName = model_name;
			if (npcModel != null)
			{
				characterObject = npcModel;
				animatorScript = npcModel.GetComponent<ModelAnimator>();
				bodyScript = npcModel.GetComponent<ModelBodyAnimator>();
				bodyScript.SetModelIndex(model_idx, texture_idx, LevelData.getWeaponAnimatorDataIndex(equip_kind, equip_idx));
				bodyScript.isPlayer = true;
				// Runs after SetModelIndex so the body script is set up before the controller and
				// weapon are attached.
				setAnimatorControllerAndWeapon(equip_kind, equip_idx, store_item_idx);
				saveGunResPath = bodyScript.gunResPath;
				// Removes the collider, CharacterController, ModelHP and enemy audio, which leaves
				// a display-only model.
				if (bodyScript.npcCollider)
				{
					Destroy(bodyScript.npcCollider.gameObject);
					bodyScript.npcCollider = null;
				}
				CharacterController controller = npcModel.GetComponent<CharacterController>();
				if (controller)
				{
					Destroy(controller);
				}
				ModelHP modelHP = npcModel.GetComponent<ModelHP>();
				if (modelHP)
				{
					Destroy(modelHP);
				}
				AudioDynamicObjectOnEnemy AudioOnEnemy = npcModel.GetComponent<AudioDynamicObjectOnEnemy>();
				if (AudioOnEnemy)
				{
					Destroy(AudioOnEnemy);
				}
				npcModel.transform.parent = transform;
				npcModel.transform.localPosition = Vector3.zero;
				npcModel.transform.localRotation = Quaternion.identity;
			}
			else
			{
				if (Debug.isDebugBuild)
				{
					Debug.LogError(" createPlayerModel : Prefab/npc/  " + model_name + "  is Empty!");
				}
			}
		}
		return npcModel;
	}
	
	public new void Main()
	{
	}
}
