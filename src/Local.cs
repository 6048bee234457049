/*
 * Five locale codes in language_REGION form, from en_US at 0 to ko_KR at 4.
 */
using System;

[System.Serializable]
public enum Local
{
	en_US,
	ja_JP,
	zh_CN,
	zh_TW,
	ko_KR,
}
