using System;

/// <summary>
/// The groups of saved data that ConstInstance.storeData writes to PlayerPrefs (or reads back).
/// </summary>
[System.Serializable]
public enum StoreDataType
{
	/// <summary>Cash, coin, equipped items, help count and the bought packs.</summary>
	PlayerInfo,
	/// <summary>ConstInstance.StoreItemData: owned items, ammo and upgrades.</summary>
	Equipments,
	/// <summary>Which shop items have been pointed out as new.</summary>
	GunRemind,
	/// <summary>In-app purchase state: itemStatus, purchaseProductData and initProduct.</summary>
	Product,
	/// <summary>currentPassingCount, the passes left before the rating question.</summary>
	Rating,
}
