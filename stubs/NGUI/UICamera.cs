// Replaces NGUI's UICamera (routes touches and clicks to the interface objects a camera sees).
// Own code, written from the callers in src/ (enabled, currentTouchID) and the host's contract:
// Click(target) delivers OnPress(true), OnPress(false) and OnClick to the target by SendMessage,
// as a finished touch on it would; Press(target, down) delivers a held touch's two halves.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>Id of the touch being delivered; -1 (the mouse's) for a click made by Click.</summary>
	public static int currentTouchID = -1;

	static readonly List<UICamera> mList = new List<UICamera>();

	void Awake() { if (!mList.Contains(this)) mList.Add(this); }

	void OnDestroy() { mList.Remove(this); }

	/// <summary>
	/// True when this camera takes events and renders the object's layer: the component is enabled
	/// on an active object, and its Camera, if there is one, is enabled and culls that layer in.
	/// </summary>
	bool Sees(GameObject go)
	{
		if (!enabled || !gameObject.activeInHierarchy) return false;
		Camera cam = GetComponent<Camera>();
		if (cam == null) return true;
		return cam.enabled && (cam.cullingMask & (1 << go.layer)) != 0;
	}

	/// <summary>
	/// A click on the target: delivered only when the target and its parents are active, its
	/// collider is enabled and an enabled UI camera sees it. Returns whether it was delivered.
	/// </summary>
	public static bool Click(GameObject target)
	{
		return Press(target, true) && Press(target, false);
	}

	/// <summary>
	/// A touch held down on the target (OnPress(true), delivered as Click is), or lifted from it
	/// (OnPress(false), then OnClick, as a touch that ends on the object it began on; the pressed
	/// object hears its release even when it was hidden meanwhile).
	/// </summary>
	public static bool Press(GameObject target, bool pressed)
	{
		if (pressed ? !Reaches(target) : target == null) return false;
		int previous = currentTouchID;
		currentTouchID = -1;
		target.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
		if (!pressed) target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		currentTouchID = previous;
		return true;
	}

	static bool Reaches(GameObject target)
	{
		if (target == null || !target.activeInHierarchy) return false;
		Collider col = target.GetComponent<Collider>();
		if (col == null || !col.enabled) return false;
		bool seen = false;
		foreach (UICamera cam in mList.ToArray())
		{
			if (cam == null) { mList.Remove(cam); continue; }
			if (cam.Sees(target)) { seen = true; break; }
		}
		return seen;
	}
}
