using System;

using UnityEngine;
[Serializable]
public class MyAnimatorListSet
{

    public string name;
    public int layer;
    public bool interrupt;
    public bool oneTime;
    public string[] interParamName = new string[1];
    public string[] interName = new string[1];
    public string[] stateName = new string[1];

    public MyAnimatorListSet(string _name, int _layer, bool _interrupt, bool _oneTime, string[] _interParamName, string[] _intName, string[] _stateName)
    {
        name = _name;
        layer = _layer;
        interrupt = _interrupt;
        oneTime = _oneTime;
        // The arrays are stored as given, so the caller and this object share the same array
        // instances.
        interName = _intName;
        stateName = _stateName;
        interParamName = _interParamName;
    }

}
