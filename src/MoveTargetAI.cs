/*
 * Slides the object along world x at speed units per second: MoveDirection.Right decreases x and
 * any other value increases it. At speed 10 and a 0.02 s frame, that is 0.2 units per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveTargetAI : MonoBehaviour
{
	public Transform myTransform;
	public MoveDirection moveDirection;
	public float speed = 10.0f;
	public virtual  void  Start (){
		myTransform = transform;
	}
	public virtual  void  Update (){
		if(moveDirection == MoveDirection.Right){
			float x = myTransform.position.x - (speed * Time.deltaTime);
			Vector3 myPosition = myTransform.position;
			myPosition.x = x;
			myTransform.position = myPosition;
		}else{
			float x2 = myTransform.position.x + (speed * Time.deltaTime);
			Vector3 myPosition2 = myTransform.position;
			myPosition2.x = x2;
			myTransform.position = myPosition2;
		}
	}
	public virtual  void  Main (){
	}
}
