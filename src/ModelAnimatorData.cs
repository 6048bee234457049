/*
 * Serializable holders for a name with a count, a name with a layer and a list of names, and a
 * wrapper around an array of MyAnimatorListSet; each constructor only copies its arguments into
 * the fields.
 */
using UnityEngine;
using System;


[Serializable]
public class CloseData
{
	public String name = "";
	public int cnt = 0;
	
	public CloseData(String _name,int _cnt)
	{
		name = _name;
		cnt = _cnt;
	}
}



[Serializable]
public class NeedCloseData
{
	public String name= "";
	public int layer = 0;
	public String[] interName = new String[1];
	
	public NeedCloseData(String _name , int _layer,String[] _intName)
	{
		name = _name;
		layer = _layer;
		interName = _intName;
	}
}



[Serializable]
public class MyAnimatorListSets
{
	public MyAnimatorListSet[] animatorData;
	
	public MyAnimatorListSets(MyAnimatorListSet[] _data)
	{
		animatorData = _data;
	}
}
