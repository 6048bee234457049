/*
 * Caps the number of live shell objects. Each Add parents the object under the manager, and when
 * maxAmounts objects are already held it first destroys the oldest one. createObject builds the
 * instance lazily when Start has not set it. Init on an existing instance destroys every tracked
 * object before setting the new cap.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ShellAmountManager : MonoBehaviour
{
	public Array    objectArray;

	[NonSerialized]
	private static ShellAmountManager instance;

	public object   ClearAllObject;
	public int      maxAmounts  = 20;
	public float    farDistance = -10;

	void  Start ()
	{
		if (ShellAmountManager.instance == null) {
			ShellAmountManager.instance = this;	
		}
	}
		    
	public static void createObject ()
	{
		if (ShellAmountManager.instance == null) {
			GameObject go = new GameObject("ShellAmountManager");
			ShellAmountManager.instance = (ShellAmountManager)go.AddComponent("ShellAmountManager");
			ShellAmountManager.instance.objectArray = new Array();
		}
	}

	public static void Init (int maxamount)
	{
		if (ShellAmountManager.instance == null) {
			ShellAmountManager.createObject();
		} else {
			ShellAmountManager.Clear();
		}
		ShellAmountManager.instance.maxAmounts = maxamount;
	}
		
	/// <summary>
	/// Reports whether a shell at distance_z may be added: false only when it lies below
	/// farDistance. Example: with farDistance -10, a value of -12 gives false and -10 gives true.
	/// </summary>
	public static bool getDistanceCanAdd (float distance_z)
	{
		if (ShellAmountManager.instance == null) {
			ShellAmountManager.createObject();
		}
		return (ShellAmountManager.instance.farDistance > distance_z ? false : true);
	}

	public static void Add (GameObject go)
	{
		if (ShellAmountManager.instance == null) {
			ShellAmountManager.createObject();
		}
		GameObject delgo = null;
		
		// Example: with maxAmounts 20 and twenty shells held, the next Add destroys the first one
		// and appends the new one at the end.
		if (ShellAmountManager.instance.objectArray.length >= ShellAmountManager.instance.maxAmounts) {
			delgo = ShellAmountManager.instance.objectArray[0] as GameObject;
			if (delgo != null) {
				UnityEngine.Object.Destroy(delgo);
			}
			ShellAmountManager.instance.objectArray.RemoveAt(0);
		}
		ShellAmountManager.instance.objectArray.Add(go);
		go.transform.parent = ShellAmountManager.instance.transform;
	}
		
	/// <summary>
	/// Destroys every tracked shell and empties the list; maxAmounts is left unchanged.
	/// </summary>
	public static void Clear ()
	{
		GameObject go = null;
		if (ShellAmountManager.instance.objectArray.length > 0) {
			for (int i = 0; i < ShellAmountManager.instance.objectArray.length; i++) {
				go = ShellAmountManager.instance.objectArray[i] as GameObject;
				UnityEngine.Object.Destroy(go);
			}
			ShellAmountManager.instance.objectArray.Clear();
		}
	}
}
