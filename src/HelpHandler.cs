/*
 * Shows and hides the help panel. The back key or the back button hides it and shows the main menu
 * again. The mail button opens a web link and logs it to Flurry.
 */
using UnityEngine;

[System.Serializable()]
public class HelpHandler : MonoBehaviour {
	
	public UIPanel helpPanel;
	public TabHandler tabHandler;
	public MainMenuHandler mainMenuHandler; 

	public Color fadeColor = Color.white; //fade color of the target button
	
	public void Update(){
		
		// The back key is polled every frame, so it works the same way as pressing the back
		// button.
		if(Paladin.Util.Utility.onBack_check()){
			OnButtonBack();
		}
	}

	public virtual void showPage(bool isShow)
	{
		helpPanel.gameObject.SetActive(isShow);
	}
	
	/// <summary>
	/// This overload takes a GameObject so a UI button can call it; it plays sound 1 and then
	/// follows the same path as the back key.
	/// </summary>
	public virtual void OnButtonBack(GameObject gameObject)
	{
		ConstInstance.PlaySound(1);
		if(Debug.isDebugBuild)	Debug.Log("HelpHandler OnButtonBack()");
		OnButtonBack();
	}

	public virtual void OnButtonBack()
	{
		showPage(false);
		mainMenuHandler.showPage(true);
	}
	
	public virtual void OnButtonMail(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild)	Debug.Log("HelpHandler OnButtonMail()");
		// The same entry of MainMenuHandler.webURL, index 2, is both opened and logged.
		Application.OpenURL(MainMenuHandler.webURL[2]);
		
		FlurryUtil.FlurryWebLink(MainMenuHandler.webURL[2]);
	}

	public void Main(){}
}
