/*
 * Floats an NGUI widget upward over aniTime seconds from the screen point over a world position,
 * optionally drifting it sideways and fading it, then destroys it. Awake caches and tints the
 * widget; setPoition must run before the animation counts, because it sets the start and end
 * points. isDynamicMove is static, so one switch drives every instance.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
[RequireComponent ( typeof( UIWidget ) )]
public class AnimatedNGUIObject : MonoBehaviour
{
	// using NGUI object
	public Camera nguiCamera  ;
	public Color FontColor = Color.white  ;
	public Transform targetTransform  ;
	public Vector3 posShift = Vector3.zero  ;
	public float aniTime = 2  ;
	public Vector3 aniOffset = new Vector3 ( 0,25,0 )  ;
	public bool FadeOut = true  ;
 	[NonSerialized]
	public static bool isDynamicMove  ;
	public float dynamicOffsetX = - 50  ;
	private UIWidget widget  ;
	private Transform thisTransform  ;
	private float passTime  ;
	private Vector3 startPosition  ;
	private Vector3 endPosition  ;
	public 	 new void Awake ()
	{
		;
		widget = GetComponent ( typeof(UIWidget) ) as UIWidget ;
		widget.color = FontColor ;
		;
		thisTransform = transform ;
	}
	public new void setPoition ( Vector3 targetPosition, Vector2 offset )
	{
		// Converts the world point to main-camera viewport coordinates, then into the NGUI
		// camera's world space so the widget sits over the target; z is zeroed to keep it on the
		// UI plane.
		var v = Camera.main.WorldToViewportPoint ( targetPosition + posShift ) ;
		var v1 = nguiCamera.ViewportToWorldPoint ( v ) ;
		v1.z = 0 ;
		thisTransform.position = v1 ;
		startPosition = thisTransform.localPosition ;
		endPosition = thisTransform.localPosition + aniOffset ;
	}
	public new void Update ()
	{
		passTime += Time.deltaTime ;
		if ( passTime >= aniTime )
		{
			Destroy ( thisTransform.gameObject ) ;
		}
		else
		{
			// Only y is interpolated, leaving x free for the drift below.
			var v = (  ( thisTransform.localPosition = new Vector3(thisTransform.localPosition.x, Mathf.Lerp(startPosition.y, endPosition.y, passTime / aniTime), thisTransform.localPosition.z) ) ) ;
			if ( isDynamicMove )
			{
				// Default dynamicOffsetX of -50 moves the widget 50 local units left per second.
				var v1 = (  ( thisTransform.localPosition = new Vector3(Time.deltaTime * dynamicOffsetX + thisTransform.localPosition.x, thisTransform.localPosition.y, thisTransform.localPosition.z) ) ) ;
			}
			if ( FadeOut )
			{
				var alpha = Mathf.Lerp ( 3, 0, passTime / aniTime ) ;
				var newColor = widget.color ;
				newColor.a = alpha ;
				widget.color = newColor ;
			}
		}
	}
	public new void Main ()
	{
	}
}
