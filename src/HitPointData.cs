/*
 * Serializable record of a name with a position and a rotation vector, filled by its constructor.
 */
using System;
using UnityEngine;

[Serializable]
public class HitPointData
{
    public String bipName;

    public Vector3 pos;

    public Vector3 rotation;

    public HitPointData(String _name, Vector3 _pos, Vector3 _rot)
    {
        bipName = _name;
        pos = _pos;
        rotation = _rot;
    }
}
