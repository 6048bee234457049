/*
 * Two audio source kinds, Fire at 0 and Reload at 1; Max is 2, their count.
 */
using System;
[System.Serializable]
public enum AUDIOSOURCE_KIND
{
    Fire,
	Reload,
	Max,
}
