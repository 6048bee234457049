using System;

/// <summary>
/// The store (market) a build is made for. ConstInstance.operatorChannel holds the one of this
/// build; the ad, offer-wall and push plug-ins get it as an int.
/// </summary>
[System.Serializable]
public enum OperatorChannel
{
	AndroidMarket,
	TStore,
	LG,
	KT,
	Amazon,
	SMart,
}
