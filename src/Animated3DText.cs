/*
 * Floats a 3D text object from its start point along aniOffset over aniTime seconds, optionally
 * fading its material alpha, then destroys it. Awake tints the renderer's material with FontColor;
 * Start sets the start and end points that Update interpolates between.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Animated3DText : MonoBehaviour
{
	public Color FontColor = Color.white  ;
	public Transform targetTransform  ;
	public Vector3 posShift = Vector3.zero  ;
	public float aniTime = 2  ;
	public Vector3 aniOffset = new Vector3 ( 0,0.25f,0 )  ;
	public bool FadeOut = true  ;
	private Transform thisTransform  ;
	private float passTime  ;
	private Vector3 startPosition  ;
	private Vector3 endPosition  ;
	private Material material  ;
	public new void Awake ()
	{
		material = renderer.material ;
		material.color = FontColor ;
	}
	public new void Start ()
	{
		;
		thisTransform = transform ;
		// Unity's object truth test treats a missing or destroyed target as false, so the text
		// then starts from its own position.
		var v = (  ( !targetTransform ? thisTransform.position : targetTransform.position ) ) ;
		thisTransform.position = v + posShift ;
		startPosition = thisTransform.position ;
		endPosition = thisTransform.position + aniOffset ;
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
			// Example: aniTime 2 and passTime 0.5 give t = 0.25, so the default offset has moved
			// it 0.0625 up.
			thisTransform.position  = Vector3.Lerp ( startPosition , endPosition, passTime / aniTime ) ;
			if ( FadeOut )
			{
				var alpha = Mathf.Lerp ( 3, 0, passTime / aniTime ) ;
				var newColor = material.color ;
				newColor.a = alpha ;
				material.color = newColor ;
			}
		}
	}
	public new void Main ()
	{
	}
}
