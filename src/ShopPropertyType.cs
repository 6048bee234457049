using System;

/// <summary>
/// Kind of row in the gun shop's property list.
/// </summary>
[System.Serializable]
public enum ShopPropertyType
{
	Attribute,
}
