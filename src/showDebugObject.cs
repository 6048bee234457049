/*
 * On Start, activates every assigned debug object together with all its children, skipping empty
 * slots.
 */
using UnityEngine;

[System.Serializable]
public class showDebugObject : MonoBehaviour {

	public GameObject[] debugObjects;
	
	public void Start () {
		if ( debugObjects.Length > 0 ) {
			for ( var i=0 ; i < debugObjects.Length ; i ++ ) {
				if ( debugObjects[i] )
					(debugObjects[i] as GameObject).SetActiveRecursively(true);
			}
		}
	}
}
