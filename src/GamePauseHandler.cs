/*
 * Runs the in-game pause panel. The button handlers play a sound, log in debug builds, and send
 * pause, resume and exit to gameControl. showPauseMenu switches both panels. After exit sets
 * isQuit, showPauseMenu and OnButtonPause do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class GamePauseHandler : MonoBehaviour
{
	public OptionHandler optionHandler;

	public GameObject pausePanel;

	public GameObject gamePanel;

	public GameControlBase gameControl;

	protected bool isPause;

	protected bool isQuit;

	/// <summary>
	/// The one-argument form drives both panels from the same flag, so hiding the pause panel this
	/// way also hides gamePanel.
	/// </summary>
	public virtual void showPauseMenu(bool isShow)
	{
		showPauseMenu(isShow, isShow);
	}

	public virtual void showPauseMenu(bool isShow, bool showGameUI)
	{
		if (!isQuit)
		{
			isPause = isShow;
			pausePanel.SetActive(isShow);
			gamePanel.SetActive(showGameUI);
		}
	}

	public virtual void OnButtonPause(GameObject gameObject)
	{
		if (!isQuit)
		{
			ConstInstance.PlaySound(0);
			if (Debug.isDebugBuild)
			{
				Debug.Log("GamePauseHandler OnButtonPause()");
			}
			gameControl.showPauseMenu(true);
		}
	}

	public virtual void OnButtonResume(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		if (Debug.isDebugBuild)
		{
			Debug.Log("GamePauseHandler OnButtonResume()");
		}
		OnButtonResume();
	}

	public virtual void OnButtonResume()
	{
		gameControl.showPauseMenu(false);
	}

	public virtual void OnButtonOption(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		if (Debug.isDebugBuild)
		{
			Debug.Log("GamePauseHandler OnButtonOption()");
		}
		// This hides this handler's own panels directly before the option page opens in its
		// in-game mode.
		showPauseMenu(false);
		optionHandler.setDisplayMode(OptionMode.GamePage);
		optionHandler.showPage(true);
	}

	public virtual void OnButtonExit(GameObject gameObject)
	{
		ConstInstance.PlaySound(1);
		if (Debug.isDebugBuild)
		{
			Debug.Log("GamePauseHandler OnButtonExit()");
		}
		gameControl.setGameOver(false, false);
		gameControl.showPauseMenu(false);
		// isQuit is set only after the gameControl calls, so those calls still run in full before
		// later pause requests are blocked.
		isQuit = true;
	}
}
