/*
 * A serializable record that pairs a name and a time with a target name, a DO_KIND and optional
 * Hashtable arguments; both constructors start timeCnt at 0.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TimeToSetAnimator
{
    public String name;

    public float time;

    public float timeCnt;

    public String doName;

    public DO_KIND doKind;

    /// <summary>
    /// The four-argument constructor leaves this null; the five-argument one stores the given
    /// table.
    /// </summary>
    public Hashtable ht;

    private bool ff;

    public TimeToSetAnimator(String _name, float _time, String _doName, DO_KIND _kind)
    {
        if (!ff)
        {
            ff = true;
        }

        name = _name;
        time = _time;
        doName = _doName;
        doKind = _kind;
        timeCnt = 0;
        ht = null;
    }

    public TimeToSetAnimator(String _name, float _time, String _doName, DO_KIND _kind, Hashtable _ht)
    {
        if (!ff)
        {
            ff = true;
        }

        name = _name;
        time = _time;
        doName = _doName;
        doKind = _kind;
        timeCnt = 0;
        ht = _ht;
    }
}
