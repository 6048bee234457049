/*
 * Converts Tapjoy points to cash in two steps. A positive balance is spent in full and its amount
 * is kept in serverPoints. When the spend response arrives, that stored amount is credited, saved
 * and announced, and then reset. Earned-points events and resuming from pause ask for the balance
 * again.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable()]
public class MyTapjoyAndroidEventHandler : TapjoyAndroidEventListener {
	
	/// <summary>
	/// Holds the amount between the spend request and its response, because the response only
	/// passes a string.
	/// </summary>
	public int serverPoints  = 0;

	public override void getUpdatePointsEvent(int points)
	{
		base.getUpdatePointsEvent(points);
		
		if(points>0){
			TapjoyAndroid.spendTapPoints(points);
			serverPoints  = points;
			
		}
	}
	
	public override void getSpendPointsResponseEvent(string param)
	{
		base.getSpendPointsResponseEvent(param);
		
		// Credits the stored amount, not anything read from param.
		changePointtoMoney(serverPoints);
		
		// The reset means a repeated response credits 0.
		serverPoints  = 0;
	}
	
	public override void changePointtoMoney(int point)
	{
		ConstInstance.updatePlayerCash(point);
		ConstInstance.writeFile();
		var androidManager = new TapjoyAndroidManager();
		androidManager.getUpdateMoney();
	}
	
	public override void earnedTapPointsEvent(string param)
	{
		base.earnedTapPointsEvent(param);
		TapjoyAndroid.getTapPoints();
	}

	public override void OnApplicationPause(bool pause)
    {
		if(Debug.isDebugBuild)
    		Debug.Log("OnApplicationPause():"+pause);
		
		if(!pause && ConstInstance.useTapJoy){
			TapjoyAndroid.getTapPoints();
		}
    }

}
