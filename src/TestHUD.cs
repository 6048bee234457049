using System;
using UnityEngine;

/// <summary>
/// Test display of the frames per second, switched on by ConstInstance.showFPS through
/// GameControlBase.showTestHUD. The rate is counted over updateInterval seconds of real time.
/// </summary>
[Serializable]
public class TestHUD : MonoBehaviour
{
	public float updateInterval = 0.5f;
	/// <summary>Shows the rate when set; otherwise it is drawn with GUILayout.</summary>
	public UILabel fpsLabel;

	private int frames;
	private float intervalStart;
	private float fps;

	public virtual void OnEnable()
	{
		frames = 0;
		intervalStart = Time.realtimeSinceStartup;
	}

	public virtual void Update()
	{
		frames++;
		float now = Time.realtimeSinceStartup;
		if (now - intervalStart >= updateInterval)
		{
			fps = frames / (now - intervalStart);
			frames = 0;
			intervalStart = now;
			if (fpsLabel != null)
			{
				fpsLabel.text = getText();
			}
		}
	}

	public virtual string getText()
	{
		return "FPS: " + fps.ToString("0.0");
	}

	public virtual void OnGUI()
	{
		if (fpsLabel == null)
		{
			GUILayout.Label(getText());
		}
	}
}
