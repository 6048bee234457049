/*
 * On click, moves the uiFocus sprite to this button's world x and keeps its y and z, so the
 * highlight follows the pressed button.
 */
using UnityEngine;

[System.Serializable()]
public class UIButtonFocus : MonoBehaviour {
	
	public UISprite uiFocus;

	public virtual void OnClick()
	{
		float posX = gameObject.transform.position.x;
		
		Vector3 pos = uiFocus.gameObject.transform.position;
		pos.x = posX;
		uiFocus.gameObject.transform.position = pos;
	}

	public void Main(){}
}
