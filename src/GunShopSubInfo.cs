/*
 * Shows one ammo row in the store and defines three serializable animation-setting holders.
 * setLayout caches the item's type and index, takes the equipment ID from StoreItemData, reads the
 * per-round cost and capacity from LevelData, and prices a refill as cost times missing rounds.
 * doBuyAmmo and getAmmoCost read that cached state, so setLayout must run first. PlayAnimation,
 * GroupAnimation and MyAnimation only hold the values given to them.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GunShopSubInfo : MonoBehaviour 
{
	public UISprite AmmoSprite;					//子彈數量
	public UILabel AmmoText;					//子彈數量
	public UIButton BuyButton;					//購買按鍵
	public UILabel BuyText;						//購買按鍵
	
	private int typeIndex;
	private int itemIndex;
	private int equitmentID;
	/// <summary>
	/// Per-round cost from LevelData. ammoBuyCost is the price of a full refill.
	/// </summary>
	private int ammoCost;			
	private int ammoBuyCost;
	
	public virtual void setLayout( GunShopItem gunShopItem )
	{
		setLayout(gunShopItem.getItemType(),gunShopItem.getItemIndex());
	}
	
	public virtual void setLayout( int _typeIndex, int _itemIndex)
	{	
		typeIndex = _typeIndex;
		itemIndex = _itemIndex;
		
		// StoreItemData[type][index] holds the equipment ID at element 0 and the current ammo
		// count at element 2.
		equitmentID = ConstInstance.StoreItemData[typeIndex][itemIndex][0];	
		ammoCost = UnityBuiltins.parseInt(LevelData.ItemFullData[typeIndex][equitmentID][LevelData.ITEM_SUBITEM_COST]);
        // Items with zero cost hide their row and skip the rest of the layout.
        gameObject.SetActive(ammoCost == 0 ? false : true);
		if( ammoCost != 0 )
		{
			AmmoSprite.spriteName = LevelData.ItemFullData[typeIndex][equitmentID ][LevelData.ITEM_SUBITEM_TEXTURE];
			AmmoText.text = ConstInstance.StoreItemData[typeIndex][itemIndex][2] +"/"+ LevelData.ItemFullData[typeIndex][equitmentID][LevelData.ITEM_SUBITEM_LIMIT];
			
			// Example: cost 5, limit 30, current 18 gives 5 * (30 - 18) = 60. A full clip gives 0,
			// and a count above the limit gives a negative price.
			ammoBuyCost = ammoCost * (UnityBuiltins.parseInt(LevelData.ItemFullData[typeIndex][equitmentID][LevelData.ITEM_SUBITEM_LIMIT])- ConstInstance.StoreItemData[typeIndex][itemIndex][2]);
			// Buying is allowed only for a positive price the player can afford, and a negative
			// price is displayed as 0.
			BuyButton.isEnabled = (ammoBuyCost > 0 && ConstInstance.getPlayerCash() >= ammoBuyCost) ? true :false;
			BuyText.text = "" + (ammoBuyCost <= 0 ?0 :ammoBuyCost);
			BuyText.color = (ConstInstance.getPlayerCash() < ammoBuyCost) ? Color.red :Color.white;		
		}	
	}
	
	public virtual void doBuyAmmo()
	{
		if( ammoCost != 0 )
		{
			// Refills by setting the stored count straight to the capacity and leaves ammoBuyCost
			// unchanged for the caller to charge.
			ConstInstance.StoreItemData[typeIndex][itemIndex][2] = UnityBuiltins.parseInt(LevelData.ItemFullData[typeIndex][equitmentID][LevelData.ITEM_SUBITEM_LIMIT]);
			AmmoText.text	= ConstInstance.StoreItemData[typeIndex][itemIndex][2] +"/"+ LevelData.ItemFullData[typeIndex][equitmentID ][LevelData.ITEM_SUBITEM_LIMIT];
			BuyButton.isEnabled = false;
			BuyText.text = "0";
			BuyText.color = Color.white;
		}		
	}
	
	public virtual int getAmmoCost()
	{
		return ammoBuyCost;
	}
}//Class(GunShopSubInfo) end

[System.Serializable]
public class PlayAnimation
{
	public string aniName;
	public string[] aniList;
	
	public PlayAnimation(string ani_Name,string[] ani_List)
	{
		aniName = ani_Name;
		aniList = ani_List;
	}
}//Class(PlayAnimation) end

[System.Serializable]
public class GroupAnimation
{
	public string aniName;
	public AnimationClip[] anis;
	
	public GroupAnimation()
	{
		// Starts with a single empty clip slot.
		anis = new AnimationClip[1];
	}
}//Class(GroupAnimation) end

[System.Serializable]
public class MyAnimation
{
	public string clipName;
	public WrapMode wrapMode = WrapMode.Once;
	public AnimationBlendMode blendMode = AnimationBlendMode.Blend;
	public int layer = -1;
	public float weight = 1;
	public string syncName;
	public bool addMixing;
	public int[] tfsIndex;
	public float fadeTime=0F;
	
	public MyAnimation(string clip_Name,WrapMode wrap_mode,AnimationBlendMode blend_mode,int _layer,  float _weight, string sync_Name, bool add_Mixing, int[] tfs_Index, float time_Queued)
	{
		clipName = clip_Name;
		wrapMode = wrap_mode;
		blendMode = blend_mode;
		layer = _layer;
		weight = _weight;
		syncName = sync_Name;
		addMixing = add_Mixing;
		tfsIndex = tfs_Index;
		fadeTime = time_Queued;
	}
}//Class(MyAnimation) end
