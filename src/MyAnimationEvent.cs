/*
 * Lets animation events hide the object through CloseMySelfTF, and each frame copies targetMove's
 * local position when a target is set.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MyAnimationEvent : MonoBehaviour
{
	public Transform targetMove  ;
	public new void CloseMySelfTF ()
	{
		gameObject.SetActive ( false );
	}
	public new void Update ()
	{
		if ( targetMove )
		{
			transform.localPosition  = targetMove.localPosition ;
		}
	}
	public new void Main ()
	{
	}
}
