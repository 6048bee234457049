/*
 * At start, opens a Flurry analytics session once per run of the app and logs the device, channel
 * and locale as a BuildInfo event. Then it loads the main-menu button scene on top of the current
 * one.
 */
using UnityEngine;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable()]
public class LoadMainButtonScene : MonoBehaviour {
	public MusicObject musicScript;
	public float timeToPlayMusic;
	
	public LoadMainButtonScene(){
		timeToPlayMusic = 0.5f;
	}

	public void Awake(){
	}
	
	public virtual void Start()
	{
		// 2*60*1000 gives 120000 ms, which Flurry uses as its session-continue window.
		float sessionMillis = 2* 60 * 1000; //120 second

		if(!ConstInstance.isFlurryInit){
			// The flag is set before the setup, so reloading this scene skips the whole block.
			ConstInstance.isFlurryInit = true;

			Dictionary<string, string> BuildInfo = new Dictionary<string, string>();
			BuildInfo.Add("Device", SystemInfo.deviceModel + "_" + SystemInfo.operatingSystem);
			
			FlurryAndroid.setContinueSessionMillis((long)sessionMillis);
			FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false, false);
			BuildInfo.Add("Channel", "" +ConstInstance.operatorChannel + "_" +ConstInstance.buildLocal);
			FlurryAndroid.logEvent("BuildInfo", BuildInfo);
			FlurryAndroid.onPageView();
		}

		
		// An additive load keeps the objects already in the scene and adds the new scene's
		// objects.
		Application.LoadLevelAdditive(LevelLoadFade.GetSceneVersion("MainMenuButton"));
	}

	public void Update(){}

	public void Main(){}
}
