using System;

/// <summary>
/// The plug-in that a CheckPlugin object belongs to; CheckPlugin removes the object when the
/// build flags turn that plug-in off.
/// </summary>
[System.Serializable]
public enum pluginType
{
	AdMob,
	GoogleIAB,
	DianJinOfferBanner,
	GCM,
	LGIAP,
	KTIAP,
	TStoreIAP,
	TapJoy,
	TNKOfferWall,
	YijifenOfferWall,
	GoogleGamePlay,
}
