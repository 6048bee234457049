/*
 * Shows a loading overlay that fades in, then loads a scene either synchronously or
 * asynchronously, and hides the overlay when the scene reports it has loaded. FadeAndLoadLevel
 * sets flags that Update advances each frame, waits fadeLength, and then starts the load.
 * ConstInstance.isFadeLoadingLevel rejects a second request until OnLevelWasLoaded clears it, and
 * isFading marks the instance that started the load.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelLoadFade : MonoBehaviour {
	
	public GameObject loadObject;
	public UIPanel loadPanel;
	public UITexture loadTexture;
	public UILabel loadProgress;
	public float mfadeLength = 0.2f;
	public bool useAsync;

	private bool isFading;
	private bool isFadeIn;
	private bool isFadeOut;
	private float fadeTime;
	private float fadeLength;
	
	
	private AsyncOperation async;


	
	
	public void Update(){
		if( useAsync && async != null ) {
			// During an async load the label shows the progress percentage, forced to 100 once the
			// operation is done.
			loadProgress.text = ( async.isDone ? 100 : Mathf.RoundToInt(async.progress * 100) ) + "%";
		}

		if(isFadeIn){
	        fadeTime += Time.deltaTime;
	        if(fadeTime < fadeLength)
	        {
	            // InverseLerp over 0..1 returns the ratio itself, so alpha ramps linearly; at
	            // fadeTime 0.1 of 0.2 it is 0.5.
	            loadPanel.alpha = Mathf.InverseLerp(0f, 1f, fadeTime / fadeLength);
	        }
	        else 
	        {
	            loadPanel.alpha = 1.0f ;
	            isFadeIn =false;
	        }
		}
		
		if(isFadeOut) {
	        fadeTime += Time.deltaTime;
	        if(fadeTime < fadeLength)
	        {
	            // With the bounds reversed, alpha falls from 1 toward 0 over fadeLength.
	            loadPanel.alpha = Mathf.InverseLerp(1f, 0f, fadeTime / fadeLength);
	        }
	        else 
	        {
	            loadPanel.alpha = 0.0f ;
	            isFadeOut =false;
	        }
		}
	}
	
	public IEnumerator OnLevelWasLoaded (int level) {
		// Only an instance whose fade reached the load step hides the overlay and releases the
		// global flag.
		if ( !isFading ) yield break;
		if ( Debug.isDebugBuild ) Debug.LogWarning(this.GetInstanceID() + " -> FadeAndLoadLevel DoFadeOut");
		if( useAsync ) {
			// For async loads, the overlay stays up for another fadeLength before it is hidden.
			yield return new WaitForSeconds(fadeLength);
			async = null;
		}
		loadObject.SetActive(false);
		ConstInstance.isFadeLoadingLevel = false;
		if ( Debug.isDebugBuild ) Debug.LogWarning(this.name + "-> FadeAndLoadLevel SetActive done");
	}

	public void FadeAndLoadLevel (string level)
	{
		StartCoroutine(FadeAndLoadLevel(level,mfadeLength));
	}
	
	public IEnumerator FadeAndLoadLevel (string level , float _fadeLength) 
	{
		if ( Debug.isDebugBuild ) Debug.LogWarning("FadeAndLoadLevel Start");
		// Returns at once while any load is in progress, whichever instance started it.
		if ( ConstInstance.isFadeLoadingLevel	) {
			if ( Debug.isDebugBuild ) Debug.LogWarning("Another FadeAndLoadLevel processed!!! ");
			yield break;
		}
		fadeLength = _fadeLength;
		ConstInstance.isFadeLoadingLevel = true;
		// DoFadeIn
		if ( Debug.isDebugBuild ) Debug.LogWarning("FadeAndLoadLevel DoFadeIn");
		loadObject.SetActive(true);
		if( useAsync ) {
			// The texture and progress label stay hidden during the fade-in and appear once
			// loading begins.
			loadTexture.gameObject.SetActive(false);
			loadProgress.gameObject.SetActive(false);
		}
		isFadeIn = true;
        fadeTime = 0;
        loadPanel.alpha = 0.0f ;
        
		yield return new WaitForSeconds( fadeLength );
		// Records the name of the scene being left before the load starts.
		ConstInstance.beforeSceneName = Application.loadedLevelName;
		isFading = true;
		if( useAsync ) {
			loadTexture.gameObject.SetActive(true);
			loadProgress.gameObject.SetActive(true);
			async = Application.LoadLevelAsync( GetSceneVersion(level));
			yield return async;
		} else
			Application.LoadLevel( GetSceneVersion(level));
	}
	
	/// <summary>
	/// Returns every name unchanged; names other than MainMenu are only logged, and only in debug
	/// builds.
	/// </summary>
	public static string GetSceneVersion(string stage_name) {
		string retStageName = stage_name;
		switch( stage_name  ){
			case "MainMenu" :
				break;
			default  :
				if ( Debug.isDebugBuild ) Debug.Log("**retStageName:" + retStageName);
				break;
		};
		return retStageName; 
	}
}
