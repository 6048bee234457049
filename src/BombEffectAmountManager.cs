/*
 * Caps the number of live effect objects. Each Add parents the object under the manager, and when
 * maxAmounts objects are already held it first destroys the oldest one. The instance comes from
 * Start or is built lazily by Init or Add. Init on an existing instance destroys every tracked
 * object before setting the new cap.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class BombEffectAmountManager : MonoBehaviour
{
	public Array    objectArray;

	[NonSerialized]
	private static BombEffectAmountManager instance;

	public object   ClearAllObject;
	public int      maxAmounts = 3;

	void  Start ()
	{
		if (BombEffectAmountManager.instance == null) {
			BombEffectAmountManager.instance = this;	
		}
	}
	
	public static void Init (int maxamount)
	{
		if (BombEffectAmountManager.instance == null) {
			GameObject go = new GameObject("BombEffectAmountManager");
			BombEffectAmountManager.instance = (BombEffectAmountManager)go.AddComponent("BombEffectAmountManager");
			BombEffectAmountManager.instance.objectArray = new Array();
			BombEffectAmountManager.instance.maxAmounts = maxamount;
		} else {
			BombEffectAmountManager.Clear();
			BombEffectAmountManager.instance.maxAmounts = maxamount;
		}
	}
	
	public static void Add (GameObject go)
	{
		if (BombEffectAmountManager.instance == null) {
			GameObject newgo = new GameObject("BombEffectAmountManager");
			BombEffectAmountManager.instance = (BombEffectAmountManager)newgo.AddComponent("BombEffectAmountManager");
			BombEffectAmountManager.instance.objectArray = new Array();
		}
		GameObject delgo = null;
		
		// Example: with maxAmounts 3 and three objects held, a fourth Add destroys the first and
		// shifts the rest down, so the newest ends up last.
		if (BombEffectAmountManager.instance.objectArray.length >= BombEffectAmountManager.instance.maxAmounts) {
			delgo = BombEffectAmountManager.instance.objectArray[0] as GameObject;
			if (delgo != null) {
				UnityEngine.Object.Destroy(delgo);
			}
			BombEffectAmountManager.instance.objectArray.RemoveAt(0);
		}
		BombEffectAmountManager.instance.objectArray.Add(go);
		go.transform.parent = BombEffectAmountManager.instance.transform;
	}
	
	/// <summary>
	/// Destroys every tracked object and empties the list; maxAmounts is left unchanged.
	/// </summary>
	public static void Clear ()
	{
		GameObject go = null;
		if (BombEffectAmountManager.instance.objectArray.length > 0) {
			for (int i = 0; i < BombEffectAmountManager.instance.objectArray.length; i++) {
				go = BombEffectAmountManager.instance.objectArray[i] as GameObject;
				UnityEngine.Object.Destroy(go);
			}
			BombEffectAmountManager.instance.objectArray.Clear();
		}
	}
}
