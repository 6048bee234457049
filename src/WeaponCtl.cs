/*
 * Keeps one display copy of the current weapon under this transform and sets each of its four
 * module levels to 0 or 1. setWeapon loads and places the model once per weapon name and records
 * the levels. The upgrade wrappers build a level array with one slot changed, optionally saving
 * that change, and upgradeWeapon passes the result to the model's ModelWeapon.
 */
using UnityEngine;

[System.Serializable]
public class WeaponCtl : MonoBehaviour {
	public string weaponName;
	public GameObject weaponObject;
	public ModelWeapon weaponScript;
	/// <summary>
	/// Slot 0 is scope, 1 muffler, 2 grenade and 3 magazine, matching the wrapper methods below.
	/// </summary>
	public int[] weaponLv = new int[4];
	
	public void setWeapon(string _res_path_name, string _go_name, int[] _weapon_lv) {
		string go_name = _go_name;
		// The same weapon name reuses the existing instance, and only the levels are reapplied.
		if(weaponObject == null || weaponName != go_name) {
			if(weaponObject) Destroy(weaponObject);
			
			GameObject gameObject = (GameObject)Resources.Load(_res_path_name + _go_name, typeof(GameObject));
			weaponObject = (GameObject)Instantiate(gameObject);
			weaponObject.name = go_name;
			weaponName = go_name;
			
			// Destroying the rigidbody keeps physics from moving the model away from the local
			// pose set below.
			if(weaponObject.rigidbody) Destroy(weaponObject.rigidbody);
			ModelWeaponBase modelWeaponBaseScript = weaponObject.GetComponent<ModelWeaponBase>();
			modelWeaponBaseScript.delAllCollider();
			
			weaponScript = weaponObject.GetComponent<ModelWeapon>();
			
			weaponObject.transform.parent = transform;
			weaponObject.transform.localPosition = Vector3.zero;
			weaponObject.transform.localRotation = Quaternion.identity;
		}
		
		// Arrays are references, so this shares the caller's array, and later saved upgrades write
		// into it.
		weaponLv = _weapon_lv;
		upgradeWeapon(weaponObject, _weapon_lv);
	}
	
	public int[] getWeaponLv(int _module_kind, int _weapon_lv, bool _is_upgrade) {
		int[] weapon_lv = new int[4];
		for(int i=0; i<weapon_lv.Length; i++) {
			if(i == _module_kind) {
				// With _is_upgrade false the change appears only in the returned copy. Example: if
				// weaponLv is {0,2,0,0}, getWeaponLv(0, 2, false) returns {2,2,0,0} and leaves
				// weaponLv as it was.
				if(_is_upgrade) weaponLv[i] = _weapon_lv;
				weapon_lv[i] = _weapon_lv;
			}
			else {
				weapon_lv[i] = weaponLv[i];
			}
		}
		
		return weapon_lv;
	}
	
	public void upgradeWeaponScope(int _weapon_lv, bool _is_upgrade) {
		upgradeWeapon(weaponObject, getWeaponLv(0, _weapon_lv, _is_upgrade));
	}
	
	public void upgradeWeaponMuffier(int _weapon_lv, bool _is_upgrade) {
		upgradeWeapon(weaponObject, getWeaponLv(1, _weapon_lv, _is_upgrade));
	}
	
	public void upgradeWeaponGrenade(int _weapon_lv, bool _is_upgrade) {
		upgradeWeapon(weaponObject, getWeaponLv(2, _weapon_lv, _is_upgrade));
	}
	
	public void upgradeWeaponMagazine(int _weapon_lv, bool _is_upgrade) {
		upgradeWeapon(weaponObject, getWeaponLv(3, _weapon_lv, _is_upgrade));
	}
	
	public void upgradeWeaponEmpty(bool _is_upgrade) {
		// Kind -1 matches no slot, so this reapplies the saved levels unchanged.
		upgradeWeapon(weaponObject, getWeaponLv(-1, 0, _is_upgrade));
	}

	public void upgradeWeapon(GameObject _go, int[] _weapon_lv) {
		// Does nothing until setWeapon has created a model that has a ModelWeapon.
		if (_go != null && weaponScript)
		{
			int[] module_lv = new int[4];
			for (int m = 0; m < 4; m++)
			{
				// Only level 2 switches a module on, and 0, 1 or any other value switches it off.
				// For example, {2,1,0,2} becomes {1,0,0,1}.
				if (_weapon_lv [m] == 2)
				{
					module_lv[m]=1;
				}
				else
				{
					module_lv[m]=0;
				}
			}
			weaponScript.moduleLv = module_lv;
			weaponScript.init();
		}

	}
}
