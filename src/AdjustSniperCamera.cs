using System;
using UnityEngine;

/// <summary>
/// Sits on the sniper (scope) camera and keeps its view the same share of the screen on every
/// screen size: the view is viewSize layout pixels square, scaled by
/// Paladin.Util.ScreenParameter, and centred on the screen at start. InputControl moves it with the
/// aim afterwards.
/// </summary>
[Serializable]
public class AdjustSniperCamera : MonoBehaviour
{
	public float viewSize = 256f;

	public virtual void Start()
	{
		Camera sniperCamera = GetComponent(typeof(Camera)) as Camera;
		if (sniperCamera == null)
		{
			return;
		}
		float size = viewSize * Paladin.Util.ScreenParameter.getRealScaleY();
		sniperCamera.pixelRect = new Rect((Screen.width - size) / 2, (Screen.height - size) / 2, size, size);
	}
}
