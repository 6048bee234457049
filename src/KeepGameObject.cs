/*
 * Keeps the first instance alive across scene loads and destroys the GameObject of any later copy,
 * so only one survives.
 */
using UnityEngine;

[System.Serializable()]
public class KeepGameObject : MonoBehaviour {

	public static KeepGameObject instance;

    public void Awake()
    {
		if(instance){
			Destroy(gameObject);
		}else{
       		instance = this;
        	DontDestroyOnLoad(this);
		}
    }

	public void Main(){}
}
