/*
 * Handles TNK offer-wall callbacks through TNKViewer.Instance. A balance of more than 1 point is
 * consumed. The spend response adds the points to the player's cash, saves, and tells a new
 * Android manager to refresh. When the TNK offer wall is on, resuming from pause asks for the
 * balance again.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable()]
public class MyTNKAndroidEventHandler : TNKAndroidEventListener {
	
	
	public override void getUpdatePointsEvent(int points)
	{
		base.getUpdatePointsEvent(points);
		
		// The test is strictly greater than 1, so a balance of 1 point stays unconsumed.
		if(points>1){
			
			TNKViewer.Instance.consume(points,Debug.isDebugBuild);
			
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
		// Saves right after the cash update so the credit persists.
		ConstInstance.writeFile();
		var androidManager = new TNKAndroidManager();
		androidManager.getUpdateMoney();
	}

	public override void OnApplicationPause(bool pause)
    {
		if(Debug.isDebugBuild)
    		Debug.Log("OnApplicationPause():"+pause);
		
		// Runs only on resume, not on pause.
		if(!pause && ConstInstance.useTNKOfferWall){
			TNKViewer.Instance.getBalance(Debug.isDebugBuild);
		}
    }
}
