using System;

[System.Serializable]
public enum DropItem
{
	/// <summary>
	/// No item: what ItemHandler.setHit returns after the first pickup.
	/// </summary>
	Unknow = -1,
	Medic,
    Ammo,
    Grenade,
    Scope,
	SlowMotion,//慢動作
	Helmet,//防彈頭盔
	WalkieTalkie,//通話機
	Beverages,//飲料
	Cash,//現金
	/// <summary>
	/// Max is pinned to 9, the item count, so a new item needs it raised.
	/// </summary>
	Max = 9,
}
