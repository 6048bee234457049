using System;
using UnityEngine;

/// <summary>
/// Camera and number helpers.
/// </summary>
public class Util
{
	/// <summary>
	/// Horizontal field of view of the main camera in degrees, from its vertical field of view and
	/// the screen's shape (60 degrees vertical when there is no main camera).
	/// </summary>
	public static float getHFOV()
	{
		float vFOV = (Camera.main != null) ? Camera.main.fieldOfView : 60f;
		float aspect = (Screen.height > 0) ? (float)Screen.width / Screen.height : 1f;
		float halfV = vFOV * 0.5f * Mathf.Deg2Rad;
		return 2f * Mathf.Atan(Mathf.Tan(halfV) * aspect) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// The exponent of a power of two, e.g. 8 gives 3; for other values the highest bit counts.
	/// Values below 1 give 0.
	/// </summary>
	public static int getPowerof2(int value)
	{
		int power = 0;
		while (value > 1)
		{
			value >>= 1;
			power++;
		}
		return power;
	}
}
