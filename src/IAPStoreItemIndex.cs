/*
 * Ten store item indexes, from REMOVE_AD at 0 to UNLOCK_ALL_STAGES at 9, in declaration order.
 */
using System;

[System.Serializable]
public enum IAPStoreItemIndex
{
	REMOVE_AD,
	COIN_PACK1,
	COIN_PACK2,
	COIN_PACK3,
	COIN_PACK4,
	CASH_PACK1,
	CASH_PACK2,
	VIP,
	FREE_AMMO,
	UNLOCK_ALL_STAGES,
}
