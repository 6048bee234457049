/*
 * Destroys its own GameObject removeTime seconds after Start, 3 by default.
 */
using UnityEngine;

[System.Serializable]
public class RemoverMyObject : MonoBehaviour {
	public float removeTime = 3;
	
	public void Start () {
		Destroy(gameObject, removeTime);
	}
	
}
