/*
 * Shows one tile of the level-select grid: its label, thumbnail, lock icon, star count and focus
 * mask. setLevelData fills all of these from the campaign tables. It locks before it focuses, so a
 * locked tile can never start focused.
 */
using System;
using UnityEngine;

[Serializable()]
public class SubLevel : MonoBehaviour
{
	public UILabel levelText;
	public UISprite levelmap;
	public UISprite maskSprite;
	public UISprite lockSprite;
	public UISprite[] starSprite = new UISprite[3];
	
	int mainLevelIndex = 1;
	int itemIndex;
	int starLevel;
	/// <summary>
	/// Starts locked until setLevelData reads the campaign table.
	/// </summary>
	bool isLocaked = true;
	bool isFocus;
	
	public new void setLevelData(int mainIndex, int subIndex, string map, bool focus)
	{
		mainLevelIndex = mainIndex;
		setItemIndex(subIndex);
		levelmap.spriteName = map;
		
		int[] levelData = LevelData.getLevelData(mainIndex, subIndex);
		int missionMode = levelData[0];
		// Main index 0 gets no number prefix. Others get "main-sub " with the sub index counted
		// from one, so main 2, sub 0 reads "2-1 " followed by the mission-mode text for the build
		// locale.
		levelText.text = ((mainIndex != 0) ? (mainIndex + "-" + (subIndex + 1).ToString() + " ") : String.Empty) + LevelData.GameMode_Mission_Text[(int)ConstInstance.buildLocal][0][missionMode];
		// Column 0 equal to 0 means locked, and column 1 holds the earned stars.
		setLocked((ConstInstance.CampaignLevelData[mainIndex][subIndex][0] == 0) ? true : false);
		setStarLevel(ConstInstance.CampaignLevelData[mainIndex][subIndex][1]);
		// This must follow setLocked, because it reads isLocaked.
		setFocus((focus && !isLocaked) ? true : false);
	}
	
	public new void setItemIndex(int index)
	{
		itemIndex = index;
	}
	
	public new int getItemIndex()
	{
		return itemIndex;
	}
	
	public new void setLocked(bool locked)
	{
		isLocaked = locked;
		lockSprite.gameObject.SetActive(locked);
	}
	
	public new bool getLocked()
	{
		return isLocaked;
	}

	public new void setStarLevel(int _starLevel)
	{
		starLevel = _starLevel;
		// Shows the first starLevel stars, so 2 shows stars 0 and 1 and hides star 2.
		for (int i = 0; i < starSprite.Length; i++) {
			starSprite[i].gameObject.SetActive((i < starLevel) ? true : false);
		}
	}

	public new int getStarLevel()
	{
		return starLevel;
	}
	
	public new void setFocus(bool focus)
	{
		isFocus = focus;
		// The mask darkens every tile except the focused one.
		maskSprite.gameObject.SetActive(!isFocus);
	}
	
	public new void setButtonMessageTarget(GameObject gameObject)
	{
		UIButtonMessage uiButtonMessage = (UIButtonMessage)GetComponent(typeof(UIButtonMessage)) as UIButtonMessage;
		uiButtonMessage.target = gameObject;
	}
	
	public new void Main()
	{
	}
}
