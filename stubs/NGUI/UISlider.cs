// Replaces NGUI's UISlider (a 0-1 value set by dragging). Own code, written from the callers in
// src/: sliderValue. A change of the value, whether by code or by the host, calls functionName
// on eventReceiver by SendMessage with the new value (a float), as a drag would.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	/// <summary>Receiver of the change message; this object when left empty.</summary>
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";

	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (string.IsNullOrEmpty(functionName)) return;
			GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
			receiver.SendMessage(functionName, mValue, SendMessageOptions.DontRequireReceiver);
		}
	}
}
