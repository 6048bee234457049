// Replaces NGUI's UITable (lays out its children in a grid). Own code, written from the callers
// in src/: columns, padding, repositionNow, Reposition. The active children, in hierarchy order
// (by name when sorted), go left to right and wrap after `columns` of them (0: one row); each
// column is as wide and each row as high as its largest child's widgets, plus padding on both
// sides. Rows go downwards from the table's origin.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public int columns;
	public Vector2 padding = Vector2.zero;
	public bool sorted;
	/// <summary>Set to lay the table out again at the end of this frame.</summary>
	public bool repositionNow;

	void Start() { Reposition(); }

	void LateUpdate()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		Transform table = transform;
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < table.childCount; ++i)
		{
			Transform c = table.GetChild(i);
			if (c.gameObject.activeSelf) children.Add(c);
		}
		if (sorted) children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		if (children.Count == 0) return;

		int cols = columns > 0 ? columns : children.Count;
		int rows = (children.Count + cols - 1) / cols;
		// Each child's widget extent around its own origin, in the table's space.
		Vector3[] lo = new Vector3[children.Count];
		Vector3[] hi = new Vector3[children.Count];
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[rows];
		for (int i = 0; i < children.Count; ++i)
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(table, children[i]);
			Vector3 origin = children[i].localPosition;
			if (b.size == Vector3.zero) { lo[i] = Vector3.zero; hi[i] = Vector3.zero; }
			else { lo[i] = b.min - origin; hi[i] = b.max - origin; }
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], hi[i].x - lo[i].x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], hi[i].y - lo[i].y);
		}

		float y = 0f;
		for (int r = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols; ++c)
			{
				int i = r * cols + c;
				if (i >= children.Count) break;
				Vector3 pos = children[i].localPosition;
				pos.x = x + padding.x - lo[i].x;
				pos.y = -y - padding.y - hi[i].y;
				children[i].localPosition = pos;
				x += colWidth[c] + padding.x * 2f;
			}
			y += rowHeight[r] + padding.y * 2f;
		}
	}
}
