/*
 * Stores this component's sub-level index in shared ConstInstance state, then fades into the level
 * scene named by LevelResourceLoader.
 */
using UnityEngine;

[System.Serializable]
public class GameLevelSelect : MonoBehaviour {
	
	public int subLevelIndex;
	
	public virtual void LoadLevel(){
		ConstInstance.subLevelSelectIndex = subLevelIndex;
		if(Debug.isDebugBuild)
			Debug.Log(" GameLevelSelect LoadLevel() ConstInstance.subLevelSelectIndex = "+ConstInstance.subLevelSelectIndex);
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel(LevelResourceLoader.getLevelName());
	}
	
}
