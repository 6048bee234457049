/*
 * Calls Util.getHFOV once on Start; Update is empty.
 */
using UnityEngine;

[System.Serializable]
public class main : MonoBehaviour {
	
	public void Start () {
		Util.getHFOV();
			
	}
		
	public void Update () {		
	}	
}
