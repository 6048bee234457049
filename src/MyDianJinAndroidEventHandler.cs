/*
 * Handles DianJin offer-wall callbacks. A balance update of more than 1 point is consumed. The
 * spend response adds the spent points to the player's cash, saves, and tells a new Android
 * manager to refresh the money. Award responses, and resuming from pause when the offer wall is
 * on, ask for the balance again, which restarts this chain.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable()]
public class MyDianJinAndroidEventHandler : DianJinAndroidEventListener {
	
	
	public override void getUpdatePointsEvent(int points)
	{
		base.getUpdatePointsEvent(points);
		
		// The test is strictly greater than 1, so a balance of exactly 1 point is not consumed.
		if(points>1){
			DianJinViewer.consume(points,Debug.isDebugBuild);
		}
	}
	
	public override void getSpendPointsResponseEvent(int points)
	{
		base.getSpendPointsResponseEvent(points);
		
		changePointtoMoney(points);
	}
	
	/// <summary>
	/// android SDK function.
	/// </summary>
	/// <param name='points'>
	/// Points.
	/// </param>
	public override void changePointtoMoney(int points)
	{
		ConstInstance.updatePlayerCash(points);
		// The save comes right after the cash update, so the credit survives a restart.
		ConstInstance.writeFile();
		var androidManager = new DianJinAndroidManager();
		androidManager.getUpdateMoney();
	}

	public override void getAwardPointsResponseEvent(string param)
	{
		base.getAwardPointsResponseEvent(param);
		
		DianJinViewer.getBalance(Debug.isDebugBuild);
	}

	public override void OnApplicationPause(bool pause)
    {
		if(Debug.isDebugBuild)
    		Debug.Log("OnApplicationPause():"+pause);
		
		// Runs only on resume, not on pause.
		if(!pause && ConstInstance.useDianJinOfferWall){
			DianJinViewer.getBalance(Debug.isDebugBuild);
		}
    }
}
