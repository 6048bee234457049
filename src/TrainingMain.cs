/*
 * Training weapon picker panel. A double click or back closes the panel, compares the chosen
 * primary and secondary items with the try slots in ConstInstance and updates those slots. It then
 * unpauses gameControl and passes the change flags to setSelectWeapon.
 */
using UnityEngine;

[System.Serializable]
public class TrainingMain : MonoBehaviour {
	
	public GunShopItemHandler gunShopItemHandler;
	public UICamera gameUICamera;
	
	public virtual void OnClickItem(GameObject gameObject){
		ConstInstance.PlaySound(0);
		GunShopItem rItem = gameObject.GetComponent(typeof(GunShopItem)) as GunShopItem;
		
		// A single click only plays a sound; the panel closes on a double click.
		if(gunShopItemHandler.isDoubleClick()){
			if(Debug.isDebugBuild){
				Debug.Log("TrainingMain OnClickItem - getItemType():"+gunShopItemHandler.getTabIndex()
					+" ,getEquitmentID():"+gunShopItemHandler.getItemIndex());	
			}
			OnButtonBack();
		}
	}
	
	public virtual void OnButtonBack(GameObject gameObject){
		ConstInstance.PlaySound(1);
		if(Debug.isDebugBuild){
			Debug.Log("TrainingMain OnButtonBack - getItemType():"+gunShopItemHandler.getTabIndex()
				+" ,getEquitmentID():"+gunShopItemHandler.getItemIndex());		
		}
		OnButtonBack();
		
	}
	
	public virtual void OnButtonBack(){
		
		showPanel(false);
		
		bool k;
		k = false;
		// k records a tab change before the per-slot logic below may overwrite GunShopTryTabIndex
		// again.
		if(ConstInstance.GunShopTryTabIndex != gunShopItemHandler.getTabIndex())
		{
			k = true;
			ConstInstance.GunShopTryTabIndex = gunShopItemHandler.getTabIndex();
		}

		var a = gunShopItemHandler.getCurrentItemIndex();	
		
		var pChage  = ( ConstInstance.GunShopTryItemIndex[0] != a[0] )?true:false;
		var sChange = ( ConstInstance.GunShopTryItemIndex[1] != a[1] )?true:false;
		
		if(Debug.isDebugBuild)
			Debug.Log("TrainingMain OnButtonBack primaryChange:"+pChage+",secondaryChange:"+sChange);
		// If both slots changed, the handler's tab is kept; if only the primary changed the tab
		// becomes 0, and if only the secondary changed it becomes 1.
		if(pChage && sChange !=false)
			ConstInstance.GunShopTryTabIndex = gunShopItemHandler.getTabIndex();
		else if(pChage)
			ConstInstance.GunShopTryTabIndex = 0;
		else if(sChange)
			ConstInstance.GunShopTryTabIndex = 1;
					
		// The slots are copied only after the comparison, so the flags compare the old choice with
		// the new one.
		for(var i=0;i<2;i++)
			ConstInstance.GunShopTryItemIndex[i] = a[i];
					
		if (ConstInstance.gameControl){
			ConstInstance.gameControl.setPause(false);
		}
		
		if(ConstInstance.gameControl){
			ConstInstance.gameControl.setSelectWeapon(k, pChage, sChange);
		}			
		
	}
	
	public virtual void showPanel(bool isShow){
		
		gameObject.SetActive(isShow);
		
		// The UI camera is turned off while the panel is shown and turned back on when it is
		// hidden.
		gameUICamera.enabled = !isShow;
		
	}
	
}
