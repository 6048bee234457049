/*
 * Runs a row of tab buttons in which one tab at a time has focus. Start caches each tab's sprite
 * and the first tab's height as a shared baseline, then selects a start tab through OnClick.
 * OnClick focuses the clicked tab and unfocuses the others through getFocus/lostFocus and
 * setTabSprite.
 */
using UnityEngine;
using System;

[Serializable]
public class TabHandler : MonoBehaviour {
	public GameObject[] Tabs;

	public string[] TabFocusSpriteName;
	public string[] TabNormalSpriteName;

	public int OnFocusDepth = 3;
	public int OffFocusDepth = 1;

	//shift up this amount if it is on focus
	public float OnFocusShift = 4f;

	public bool isGunShop = true;

	UISprite[] TabSprite;
	float yPos;

	int tabIndex;

	int itemIndex;

	public virtual void Start () {
		if (Tabs.Length > 0) {
			TabSprite = new UISprite[Tabs.Length];
			for (int i = 0; i < Tabs.Length; i++) {
				TabSprite [i] = Tabs [i].GetComponentInChildren(typeof (UISprite)) as UISprite;
			}
			yPos = Tabs [0].transform.localPosition.y;
			// When isGunShop and the ConstInstance flag are both set, the start tab comes from
			// ConstInstance; otherwise tabIndex keeps its default of 0.
			if (isGunShop && ConstInstance.openTrainingfromStore)
			{
				tabIndex = ConstInstance.GunShopTryTabIndex;
			}
			OnClick (Tabs [tabIndex]);
		}
	}

	public virtual int getTabIndex()
	{
		return tabIndex;
	}
	public virtual int getItemIndex()
	{
		return itemIndex;
	}

	public virtual void OnClick (GameObject gameObject) {
		if (Debug.isDebugBuild)
		{
			Debug.Log ("TabHandler OnClick");
		}
		for (int i = 0; i < Tabs.Length; i++) {
			// A GameObject that matches no tab unfocuses every tab and leaves tabIndex unchanged.
			if (gameObject == Tabs [i]) {
				getFocus (i);
				setTabSprite (i, true);
				tabIndex = i;
			} else {
				lostFocus (i);
				setTabSprite (i, false);
			}
		}
	}

	public virtual void getFocus(int index)
	{
		setTabDepth (index, OnFocusDepth, OnFocusShift);
	}

	public virtual void lostFocus(int index)
	{
		setTabDepth (index, OffFocusDepth, 0);
	}

	public virtual void setTabDepth(int index, int depth, float shift)
	{
		// The offset is measured from the baseline, so it never builds up: with a baseline of 10,
		// a focused tab sits at 14 and an unfocused one goes back to 10.
		float yPos = this.yPos + shift;
		Vector3 vec = Tabs [index].transform.localPosition;
		vec.y = yPos;
		Tabs[index].transform.localPosition = vec;
		TabSprite[index].depth = depth;
	}

	public virtual void setTabSprite(int index, bool onFocus)
	{
		// Both sprite-name arrays are read by tab index, so they need at least as many entries as
		// Tabs.
		TabSprite [index].spriteName = (onFocus == false ? TabNormalSpriteName: TabFocusSpriteName) [index];
	}
}
