/*
 * Keeps a list of registered objects. On application pause it deactivates them and unloads their
 * GUI texture or audio clip; on resume it reactivates them. The same two actions are also exposed
 * as GUI buttons. Awake creates the list, so registration must happen after Awake.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ResourceManager : MonoBehaviour {

	/// <summary>
	/// Holds a UnityScript Array of any objects, but only GameObject entries are acted on.
	/// </summary>
	private Array assetToUnload;
	
	public void Awake()
	{
		if(assetToUnload == null){
			assetToUnload = new Array();
		}
	}

	public void setAssetToUnload(object asset) {        
		assetToUnload.Add(asset);
	}

	public void setAssetToUnload(Array assets) {        
		// Adds each element separately rather than adding the array as one entry.
		foreach(object asset in assets) {
			assetToUnload.Add(asset);        
	    }	
	}
	
	public void OnGUI() {
		if (GUILayout.Button("Release Resource", GUILayout.Width (200), GUILayout.Height (64))) {
	    	unloadResource(true);
	    }
	 
	 	if (GUILayout.Button("reload Resource", GUILayout.Width (200), GUILayout.Height (64))) {
	    	reloadResource();
	    }	    
	}

	public void unloadResource(bool unloadUsedResource ) {
		if ( Debug.isDebugBuild ) Debug.LogWarning("ResourceManager unloadResource() : assetToUnload.length=" +assetToUnload.length);
		// Unused assets are freed first, whatever the flag says.
		Resources.UnloadUnusedAssets();
		if ( unloadUsedResource && assetToUnload != null ) {
			for(int i = 0 ; i < assetToUnload.length ; i ++) {
				if ( assetToUnload[i] as GameObject ) {
					(assetToUnload[i] as GameObject).SetActive(false);
					
					// The GUI texture takes precedence; an audio clip is unloaded only when the
					// object has no guiTexture.
					if ( (assetToUnload[i] as GameObject).guiTexture ) {
						if ( Debug.isDebugBuild ) Debug.LogWarning("assetToUnload[" + i + "]="+(assetToUnload[i] as GameObject).guiTexture.texture );
						Resources.UnloadAsset( (assetToUnload[i] as GameObject).guiTexture.texture );
					} else if ( (assetToUnload[i] as GameObject).audio ) {
						if ( Debug.isDebugBuild ) Debug.LogWarning("assetToUnload[" + i + "]="+(assetToUnload[i] as GameObject).audio.clip );
						Resources.UnloadAsset( (assetToUnload[i] as GameObject).audio.clip );
					}
				}				
			}
		}
		System.GC.Collect();
	}
	
	public void reloadResource() {
		if ( Debug.isDebugBuild ) Debug.LogWarning("ResourceManager reloadResource() : assetToUnload.length=" +assetToUnload.length);
		System.GC.Collect();
		if ( assetToUnload != null ) {
			for(int i = 0 ; i < assetToUnload.length ; i ++) {
				// This only reactivates objects; it does not load any assets itself.
				if ( assetToUnload[i] as GameObject ) {
					if ( Debug.isDebugBuild ) Debug.LogWarning("assetToUnload[" + i + "]="+assetToUnload[i] );
					((assetToUnload[i] as GameObject)).SetActive(true);
				}
			}
		}		
	
	}
	

	public void OnApplicationPause(bool pause) {
		// Pausing unloads with the flag set, and resuming runs the reactivation path.
		if ( pause ) unloadResource(true);
		else reloadResource();
	}
}
