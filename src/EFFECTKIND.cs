using System;

/// <summary>
/// Hit and item effects. The value is also the EffectAmountManager pool slot, and
/// WeaponsManager.getParticleGOs counts up from Wood, so the surface kinds stay in this order from
/// 0. Max marks "no effect".
/// </summary>
[System.Serializable]
public enum EFFECTKIND
{
	Wood,
	Metal,
	Concrete,
	Snow,
	Blood,
	Cloth,
	Grass,
	Roof,
	Straw,
	Tree,
	Water,
	Water2,
	Leaf,
	Dust,
	Bamboo,
	Paper,
	Glass,
	Helmet,
	PowerUp,
	Medic,
	Helmet2,
	Max,
	/// <summary>The same pool slot as Helmet (ModelHP spells it this way).</summary>
	HELMET = Helmet,
}
