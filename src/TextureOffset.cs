/*
 * Scrolls the renderer's main texture by offsetX and offsetY every offsetTime seconds, wrapping
 * each base back to 0 when it reaches 1.
 */
using System;
using UnityEngine;

[Serializable]
public class TextureOffset : MonoBehaviour
{
	private float baseX,baseY;
	public float offsetX;
	public float offsetY;
	public float offsetTime = 0.2f;
	private float offsetTimeCnt;
	public bool isUseShareMaterial;
	
	public virtual  void  Start (){
		offsetTimeCnt = 0;
	}
	
	public virtual  void  Update (){
	
		offsetTimeCnt+=Time.deltaTime;
		
		if(offsetTimeCnt > offsetTime ){
			offsetTimeCnt = 0;
			offsetTexture();
		}
	}
	
	public virtual  void  offsetTexture (){
		baseX+=offsetX;
		if(baseX >= 1 ){
			baseX = 0;
		}
		baseY+=offsetY;
		if(baseY >= 1 ){
			baseY = 0;
		}
		if(isUseShareMaterial){
			// The applied offset is the base plus one more step: offsetX 0.25 gives 0.5, 0.75,
			// 1.0, then 0.25 after the wrap; sharedMaterial changes every renderer that uses it.
			this.renderer.sharedMaterial.SetTextureOffset ("_MainTex" , new Vector2(baseX+offsetX , baseY+offsetY));
		}else{
			this.renderer.material.SetTextureOffset ("_MainTex" , new Vector2(baseX+offsetX , baseY+offsetY));
		}
	}
	
	public virtual  void  Main (){
	}
}
