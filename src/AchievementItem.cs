/*
 * Fills one achievement row. setProperty, which Start runs, maps itemId through ConstInstance to
 * an achievement ID, takes the name, description, target and award from LevelData, and takes the
 * player's progress from ConstInstance. Progress is capped at the target, shown as
 * "progress/target", and drawn by scaling the fill sprite's x against the background sprite's x.
 * The claim button works only when progress equals the target. Once a received achievement's ID
 * leaves remainder 2 when divided by 3, a completed label replaces the button and the progress
 * widgets. setItemID must run before Start, because Start reads itemId.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable()]
public class AchievementItem : MonoBehaviour{
	public int itemId;

	public UILabel achievementName;
	public UILabel description;
	public UISprite icon;
	public UISprite progressbar_bg;
	public UISprite progressbar_base;
	public UILabel value;
	public UILabel awardName;
	public UISprite awardIcon;
	public UILabel awardValue;
	public UIButton button;
	public UILabel complete;

	private int achievementID;
	
	private float progressbar_base_value = 100f;
	
	private string[] AchievementIcon = new string[]{
		"achievement_00",
		"achievement_01",
		"achievement_02",
		"achievement_03",
		"achievement_04",
		"achievement_05",
		"achievement_06",
		"achievement_07",
		"achievement_08",
		"achievement_09",
		"achievement_10",
		"achievement_11",
		"achievement_12",
		"achievement_13",
		"achievement_14",
		"achievement_15"
	};

	public void Start()
	{
		setProperty();
		
	}

	public virtual void setItemID(int _id)
	{
		itemId = _id;
		// Gives the GameObject a two-digit suffix, so id 7 becomes "Achievement07".
		name = "Achievement" + string.Format("{0:00}",itemId);
	}

	public virtual int getItemID()
	{
		return itemId;
	}
	
	public virtual int getAchievementID()
	{
		return achievementID;
	}
	
	public virtual int getAwardValue()
	{
		return LevelData.getAchieveimentAwardValue(achievementID);
	}
	
	public virtual void setProperty()
	{
		achievementID = ConstInstance.getAchieveimentID(itemId);
		achievementName.text = LevelData.getAchieveimentName(achievementID);
		description.text = LevelData.getAchieveimentDescription(achievementID);
		// itemId indexes the 16-entry sprite table directly, so it must lie between 0 and 15.
		icon.spriteName = AchievementIcon[itemId];
	
		int _AchievementTargetValue = LevelData.getAchieveimentTargetValue(achievementID);
		// Capping at the target keeps both the label and the bar from going past full.
		int _PlayerAchievementValue = Mathf.Min(ConstInstance.getAchieveimentPlayerValue(itemId) ,_AchievementTargetValue);

		value.text = _PlayerAchievementValue + "/" + _AchievementTargetValue;
		
		// At zero progress the fill sprite is hidden and the scaling below is skipped.
		progressbar_base.gameObject.SetActive(_PlayerAchievementValue!=0);

		if(_PlayerAchievementValue != 0)
		{
			// The multiply runs in float because localScale.x is a float; with a background x of
			// 200 and progress 3 of 10, the fill x is 200*3/10 = 60.
			float _progressbar_base_ScaleX = progressbar_bg.transform.localScale.x * _PlayerAchievementValue/_AchievementTargetValue;

			Vector3 _progressbar_base_localScale = progressbar_base.transform.localScale;
			_progressbar_base_localScale.x = _progressbar_base_ScaleX; 
			progressbar_base.transform.localScale = _progressbar_base_localScale;
		}
		
		awardName.text = LevelData.getAchieveimentAwardName();
		awardValue.text = "" + LevelData.getAchieveimentAwardValue(achievementID);
			
		// Because progress is capped above, this is true only once the target is reached.
		var isAchieved = (_PlayerAchievementValue == _AchievementTargetValue);
		
		button.isEnabled= isAchieved;
		button.UpdateColor(isAchieved,true);
		
		var isReceived = ConstInstance.isAchieveimentReceived(achievementID);
		// True only for received achievements whose ID leaves 2 when divided by 3, such as 2, 5
		// and 8.
		var isGradeFive = isReceived && (achievementID % 3 == 2);
		
		button.gameObject.SetActive(!isGradeFive);
		complete.gameObject.SetActive(isGradeFive);
		
		// Hides the award and progress widgets so that only the completed text remains.
		if(isGradeFive){
			complete.text = LevelData.getAchieveimentCompletedString();
			awardName.gameObject.SetActive(false);
			awardIcon.gameObject.SetActive(false);
			awardValue.gameObject.SetActive(false);
			progressbar_base.gameObject.SetActive(false);
			progressbar_bg.gameObject.SetActive(false);
			value.gameObject.SetActive(false);
		}
	}
	
    public void Update(){
    }

    public void Main(){}
}
