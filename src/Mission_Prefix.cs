/*
 * Three values: Stage is 0, Success is 1 and Fail is 2, in declaration order.
 */
using System;

[System.Serializable]
public enum Mission_Prefix
{
	Stage,
	Success,
	Fail,
}
