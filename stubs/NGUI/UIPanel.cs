// Replaces NGUI's UIPanel (groups and fades the widgets under it). Own code, written from the
// callers in src/: alpha.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	float mAlpha = 1f;

	/// <summary>Fade of the whole panel, 0 to 1.</summary>
	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}
