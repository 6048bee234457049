/*
 * Six option pages: MainPage is 0, GamePage is 1, and SmallGamePage1 to SmallGamePage4 are 2 to 5.
 */
using System;

[System.Serializable]
public enum OptionMode
{
	MainPage,
	GamePage,
	SmallGamePage1,
	SmallGamePage2,
	SmallGamePage3,
	SmallGamePage4,
}
