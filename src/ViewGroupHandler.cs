/*
 * Shows the view group at TabHandler's current index and hides all the others. Start applies the
 * first tab silently; later tab clicks play the click sound first.
 */
using UnityEngine;

[System.Serializable()]
public class ViewGroupHandler : MonoBehaviour {
	
	public GameObject[] viewGroups;
	public TabHandler tabHandler;

	/// <summary>
	/// Stays false during Start so the first selection makes no sound.
	/// </summary>
	private bool isCanPlaySound = false;
	
	public virtual void Start()
	{
		// The group passed in is not what decides; the loop in OnClickTab picks the group from
		// tabHandler.getTabIndex.
		OnClickTab(viewGroups[tabHandler.getTabIndex()]);
		isCanPlaySound = true;
	}
	
	public virtual void OnClickTab(GameObject gameObject)
	{
		if(isCanPlaySound){
			ConstInstance.PlaySound(0);
		}
		
		// Exactly one group ends up active when the tab index is in range; otherwise all are
		// hidden.
		for(int i = 0; i < viewGroups.Length; i++) {
			if (tabHandler.getTabIndex() == i){
				getFocus(i);
			}else {
				lostFocus(i);
			}
		}
	}
	
	public virtual void getFocus(int index)
	{
		setTabDepth(index, true);
		
	}
	
	public virtual void lostFocus(int index)
	{
		setTabDepth(index, false);
	}
	
	public virtual void setTabDepth(int index,bool active)
	{
		viewGroups[index].SetActive(active);
	}

	public void Main(){}
}
