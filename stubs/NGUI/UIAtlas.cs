// Replaces NGUI's UIAtlas (the sprite sheet a UISprite draws from). Own code, written from the
// callers in src/, which only hand it to UISprite.atlas.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
