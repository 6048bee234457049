// Replaces NGUI's NGUIMath (interface geometry helpers). Own code, written from the callers in
// src/ (CalculateAbsoluteWidgetBounds, ConstrainRect) and UITable (CalculateRelativeWidgetBounds).
// Bounds come from the enabled widgets on active objects, each a quad from UIWidget's size and
// pivot, through the widgets' transforms.
using System.Collections.Generic;
using UnityEngine;

public static class NGUIMath
{
	static void CollectWidgets(Transform t, List<UIWidget> list)
	{
		if (!t.gameObject.activeInHierarchy) return;
		foreach (UIWidget w in t.GetComponents<UIWidget>())
			if (w.enabled) list.Add(w);
		for (int i = 0; i < t.childCount; ++i) CollectWidgets(t.GetChild(i), list);
	}

	static IEnumerable<Vector3> WorldCorners(UIWidget w)
	{
		Vector3 min, max;
		w.GetLocalRect(out min, out max);
		Transform t = w.transform;
		yield return t.TransformPoint(new Vector3(min.x, min.y, 0f));
		yield return t.TransformPoint(new Vector3(min.x, max.y, 0f));
		yield return t.TransformPoint(new Vector3(max.x, max.y, 0f));
		yield return t.TransformPoint(new Vector3(max.x, min.y, 0f));
	}

	/// <summary>World-space bounds of the widgets under trans (trans itself included).</summary>
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		List<UIWidget> widgets = new List<UIWidget>();
		CollectWidgets(trans, widgets);
		if (widgets.Count == 0) return new Bounds(trans.position, Vector3.zero);
		bool first = true;
		Bounds b = new Bounds();
		foreach (UIWidget w in widgets)
		{
			foreach (Vector3 p in WorldCorners(w))
			{
				if (first) { b = new Bounds(p, Vector3.zero); first = false; }
				else b.Encapsulate(p);
			}
		}
		return b;
	}

	/// <summary>Bounds of the widgets under child, in root's local space.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
	{
		List<UIWidget> widgets = new List<UIWidget>();
		CollectWidgets(child, widgets);
		if (widgets.Count == 0) return new Bounds(Vector3.zero, Vector3.zero);
		bool first = true;
		Bounds b = new Bounds();
		foreach (UIWidget w in widgets)
		{
			foreach (Vector3 p in WorldCorners(w))
			{
				Vector3 local = root.InverseTransformPoint(p);
				if (first) { b = new Bounds(local, Vector3.zero); first = false; }
				else b.Encapsulate(local);
			}
		}
		return b;
	}

	/// <summary>
	/// The move that keeps a rectangle where it belongs in an area, per axis: a rectangle smaller
	/// than the area is brought inside it; a larger one is brought back to cover it (no gap at an
	/// edge). Zero when nothing needs to move.
	/// </summary>
	public static Vector3 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
	{
		return new Vector3(
			ConstrainAxis(minRect.x, maxRect.x, minArea.x, maxArea.x),
			ConstrainAxis(minRect.y, maxRect.y, minArea.y, maxArea.y), 0f);
	}

	static float ConstrainAxis(float minRect, float maxRect, float minArea, float maxArea)
	{
		if (maxRect - minRect >= maxArea - minArea)
		{
			if (minRect > minArea) return minArea - minRect;
			if (maxRect < maxArea) return maxArea - maxRect;
		}
		else
		{
			if (minRect < minArea) return minArea - minRect;
			if (maxRect > maxArea) return maxArea - maxRect;
		}
		return 0f;
	}
}
