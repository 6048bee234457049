// Replaces NGUI's UIButton (a clickable button that tints its target widget). Own code, written
// from the callers in src/: isEnabled (the collider's enabled state, which UICamera.Click checks),
// tweenTarget, UpdateColor.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	/// <summary>The object whose widget is tinted; its own object when left empty.</summary>
	public GameObject tweenTarget;
	public Color disabledColor = Color.grey;

	bool mInit;
	Color mDefaultColor = Color.white;

	void Awake() { Init(); }

	void Init()
	{
		if (mInit) return;
		mInit = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w != null) mDefaultColor = w.color;
	}

	/// <summary>A button takes clicks while its collider is enabled.</summary>
	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return col != null && col.enabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col == null || col.enabled == value) return;
			col.enabled = value;
			UpdateColor(value, false);
		}
	}

	/// <summary>Tints the target widget with its normal colour or the disabled one.</summary>
	public void UpdateColor(bool shouldBeEnabled, bool immediate)
	{
		Init();
		if (tweenTarget == null) return;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w != null) w.color = shouldBeEnabled ? mDefaultColor : disabledColor;
	}
}
