/*
 * Six action kinds from Nothing at 0 to FireLoad at 5; Max is 6, one past the last.
 */
using System;
[System.Serializable]
public enum DO_KIND
{
	Nothing,
	Fire,
	FireRocket,
	FireGrenade,
	FireLanuch,
	FireLoad,
	Max,
}
