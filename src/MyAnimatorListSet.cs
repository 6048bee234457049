/*
 * Holds the settings for one animator entry: its name, layer, whether it plays once or can be
 * interrupted, and its lists of state and parameter names.
 */
using System;

using UnityEngine;
[Serializable]
public class MyAnimatorListSet
{

	public string name = string.Empty;           // ブール値名になる
	public int layer = 0;                            //  レイアー配置
	public bool oneTime = true;          //  1Shotアニメーションの指定
	public bool interrupt = false;      //  割込みを許可
	public string[] stateName;                   //  ステート名
	public string[] interName;                   //  割込み許可するブール値名、托すでて、0で割り込み許可しない
	public string[] interParamName;     //   再生中にTrueになるブール値

    /// <summary>
    /// The parameter order differs from the field order: _interParamName comes before _intName, and
    /// _intName fills interName.
    /// </summary>
    public MyAnimatorListSet(string _name, int _layer, bool _interrupt, bool _oneTime, string[] _interParamName, string[] _intName, string[] _stateName)
    {
        name = _name;
        layer = _layer;
        interrupt = _interrupt;
        oneTime = _oneTime;
        interName = _intName;
        stateName = _stateName;
        interParamName = _interParamName;
    }

}
