/*
 * Three values: Name is 0, Success is 1 and Fail is 2.
 */
using System;

[System.Serializable]
public enum GameModeText
{
Name,
Success,
Fail,
}
