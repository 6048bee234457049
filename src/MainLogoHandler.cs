/*
 * The logo screen shows the version and the policy text for the build locale and blinks the
 * continue sprite. Any touch or the back key starts a fade to the MainMenu scene.
 */
using UnityEngine;

[System.Serializable()]
public class MainLogoHandler : MonoBehaviour {
	
	public UILabel versionText;
	public UILabel policyText;

	public Color hightlightColor; //highlight color of the target button

	public UISprite continueSprite;
	public float continueFlashTime = 1;
	private float continuePassTime = 0;

	public void Start()
	{
		// Builds the label as "v" followed by the bundle version, then the version code in
		// brackets.
		versionText.text = "v" + ConstInstance.bundleVersion + "(" + ConstInstance.bundleVersionCode + ")";
		
		// The buildLocal enum value indexes policyStr, so the array needs one entry for each
		// locale value.
		policyText.text = LevelData.policyStr[(int)ConstInstance.buildLocal];
		policyText.pivot = UIWidget.Pivot.TopLeft;
	}

	public void Update()
	{
		if(Paladin.Util.Utility.onBack_check()){
			doContinue();
			
		} else {
			
			int fingerCount = Input.touchCount;
			
			// Any number of fingers, one or more, counts as a request to continue.
			if(fingerCount != 0){
				doContinue();
			}
			
			continuePassTime += Time.deltaTime;
			
			// With the default of 1 s, the sprite is on for one second and off for the next.
			if(continuePassTime>=continueFlashTime){
				
				continueSprite.gameObject.SetActive(!continueSprite.gameObject.activeInHierarchy);
				
				continuePassTime = 0;
				
			}
			
		}
	}
	
	public virtual void doContinue()
	{
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("MainMenu");
	}

	public void Main(){}
}
