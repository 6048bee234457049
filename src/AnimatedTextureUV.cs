/*
 * Plays a sprite sheet by offsetting and scaling the main texture over a uvAnimationTileX by
 * uvAnimationTileY frame grid. animateOnce and animateLoop reset the frame index so the first
 * Update applies a frame. In one-shot mode framesPerSecond acts as the total duration, after which
 * the object is deactivated.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class AnimatedTextureUV : MonoBehaviour
{
	public int uvAnimationTileX = 4  ;
	public int uvAnimationTileY = 2  ;
	public bool playOnce = true  ;
	public float framesPerSecond = 2  ;
	private int index = - 1  ;
	private float playOnceTime  ;
	public float realTime  ;
	public new void SetPlayOnceTime ( float time )
	{
		playOnceTime = time ;
		realTime = Time.realtimeSinceStartup ;
	}
	public new void Start ()
	{
		if ( playOnce )
		{
			animateOnce ( framesPerSecond ) ;
		}
		else
		{
			animateLoop ( framesPerSecond ) ;
		}
	}
	public new void animateOnce ( float playTime )
	{
		framesPerSecond = playTime ;
		index = - 1 ;
		playOnceTime = 0 ;
		playOnce = true ;
		realTime = Time.realtimeSinceStartup ;
		Update ();
	}

	public new void animateLoop ( float playTime )
	{
		framesPerSecond = playTime ;
		index = - 1 ;
		playOnce = false ;
		Update ();
	}
	public new void Update ()
	{
		var v = default( int ) ;
		if ( playOnce )
		{
			// Real elapsed time is multiplied by timeScale, so a timeScale of 0 freezes one-shot
			// playback; realTime then becomes the next reference point.
			var v1 = (  ( realTime = (Time.realtimeSinceStartup - realTime) * Time.timeScale ) ) ;
			playOnceTime += realTime ;
			realTime = Time.realtimeSinceStartup ;
			if ( playOnceTime > framesPerSecond )
			{
				gameObject.active = false;
				return ;
			}
			else
			{
				// Example: 4x2 tiles and duration 2 at 1.3 seconds give 1.3 * 8 / 2 = 5.2, frame
				// 5.
				v = ((int)(playOnceTime * (uvAnimationTileX * uvAnimationTileY) / framesPerSecond)) ;
			}
		}
		else
		{
			v = ((int)(Time.time * framesPerSecond)) ;
		}
		// Skipping unchanged frames avoids rewriting the material every Update.
		if ( v != index )
		{
			index = v ;
		}
		else
		{
			return ;
		}
		index  = index % (uvAnimationTileX * uvAnimationTileY ) ;
		// Size of every tile
		var size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY ) ;
		// split into horizontal and vertical index
		var uIndex = index % uvAnimationTileX ;
		var vIndex = index / uvAnimationTileX ;
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		var offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y) ;
		renderer.material.SetTextureOffset ( "_MainTex", offset ) ;
		renderer.material.SetTextureScale ( "_MainTex", size ) ;
	}
	public new void Main ()
	{
	}
}
