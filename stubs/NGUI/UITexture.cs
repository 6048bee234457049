// Replaces NGUI's UITexture (a widget showing a whole texture). Own code, written from the callers
// in src/: mainTexture.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
