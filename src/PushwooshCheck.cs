/*
 * Removes its GameObject at once in Awake when Pushwoosh is off in ConstInstance.
 */
using UnityEngine;

[System.Serializable()]
public class PushwooshCheck : MonoBehaviour
{
	
	public void Awake()
    {
		if(!ConstInstance.usePushwoosh){
			DestroyImmediate(gameObject);
		}
	}

	public void Main(){}
}
