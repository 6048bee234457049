// Replaces NGUI's UISprite (a widget showing one sprite of an atlas). Own code, written from the
// callers in src/: spriteName, atlas, fillAmount, MakePixelPerfect (UIWidget).
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";

	float mFillAmount = 1f;

	/// <summary>Filled part, 0 to 1.</summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
