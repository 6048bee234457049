// Replaces NGUI's UIWidget (base of the drawn interface elements). Own code, written from the
// callers in src/: colour, depth, pivot, cachedTransform, MakePixelPerfect. Nothing is drawn; a
// widget's size is a unit quad placed by its pivot and scaled by its transform.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public int depth;
	public Pivot pivot = Pivot.Center;

	public Transform cachedTransform { get { return transform; } }

	/// <summary>Size in the widget's own units, before its transform's scale.</summary>
	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	/// <summary>No pixel sizes are known here: snaps the local x and y to whole pixels.</summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		transform.localPosition = pos;
	}

	/// <summary>The widget's local rectangle (min and max corners, z = 0) from its size and pivot.</summary>
	internal void GetLocalRect(out Vector3 min, out Vector3 max)
	{
		Vector2 size = relativeSize;
		int p = (int)pivot;
		float px = (p % 3) * 0.5f;	// left 0, centre 0.5, right 1
		float py = (p / 3) * 0.5f;	// top 0, centre 0.5, bottom 1
		min = new Vector3(-px * size.x, py * size.y - size.y, 0f);
		max = new Vector3(min.x + size.x, py * size.y, 0f);
	}
}
