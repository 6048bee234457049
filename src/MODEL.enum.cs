// The file name differs from the type: csc compares source paths without case, and Model.cs
// holds the class Model.
using System;

/// <summary>
/// NPC model index (the LevelData.MODELLIST row). GameControl names the model templates with it;
/// the rows have no names of their own here, so a model is named by its number.
/// </summary>
[System.Serializable]
public enum MODEL
{
}
