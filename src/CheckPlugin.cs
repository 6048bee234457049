/*
 * Destroys its own GameObject in Awake when the ConstInstance flags leave off the plugin type
 * chosen in the inspector, so that plugin's object does not run in such builds. Each type is
 * checked against its own flag. The GoogleGamePlay type is removed for the Korean local build and
 * is not tied to a flag. Types that no branch names are kept.
 */
using UnityEngine;

[System.Serializable()]
public class CheckPlugin : MonoBehaviour
{
	public pluginType type;

	
	public virtual void Awake()
    {
		
		bool destroy = false;
		
		if(type == pluginType.AdMob && !ConstInstance.useAdMob)
		{
			destroy = true;
		}
		else if(type == pluginType.GoogleIAB && !ConstInstance.useAndroidIAB)
		{
			destroy = true;
		}
		else if(type == pluginType.DianJinOfferBanner && 
			!ConstInstance.useDianJinOfferBanner
			&& !ConstInstance.useDianJinOfferWall
		)
		{
			// The DianJin banner object stays if either the banner or the offer wall is enabled.
			destroy = true;
		}
		else if(type == pluginType.GCM && !ConstInstance.useGCM)
		{
			destroy = true;
		}
		else if(type == pluginType.LGIAP && !ConstInstance.useLGIAP)
		{
			destroy = true;
		}
		else if(type == pluginType.KTIAP && !ConstInstance.useKTIAP)
		{
			destroy = true;
		}
		else if(type == pluginType.TStoreIAP && !ConstInstance.useTStoreIAP)
		{
			destroy = true;
		}
		else if(type == pluginType.TapJoy && !ConstInstance.useTapJoy)
		{
			destroy = true;
		}
		else if(type == pluginType.TNKOfferWall && !ConstInstance.useTNKOfferWall)
		{
			destroy = true;
		} 
		else if(type == pluginType.YijifenOfferWall && !ConstInstance.useYijifenOfferWall)
		{
			destroy = true;
		}
		else if(type == pluginType.GoogleGamePlay && ConstInstance.buildLocal == Local.ko_KR)
		{
			// This branch depends on the build locale, not on a use flag.
			destroy = true;
		}

		if(destroy){
			// Unity's Destroy takes effect at the end of the current frame, not right away.
			Destroy(gameObject);
		}
		
	}

	public void Main(){}
}
