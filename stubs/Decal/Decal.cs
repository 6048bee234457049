// Stands in for the Decal System package (Decal, DecalMode) as src/UnityScriptInCSharp.cs
// (BulletMarks) uses it. Plain: a decal keeps its settings; no mesh is built and nothing is drawn.
using UnityEngine;

public enum DecalMode
{
	Static
}

public class Decal : MonoBehaviour
{
	// How many decals the game has made.
	public static int dCount;

	public DecalMode decalMode;

	public Material decalMaterial;

	public GameObject[] affectedObjects;

	public float pushDistance;

	public Vector2 tiling = new Vector2(1f, 1f);

	public Vector2 offset;

	// Would project the decal's mesh onto the affected objects; the stand-in draws nothing.
	public void CalculateDecal()
	{
	}
}
