/*
 * Builds the level grid for the current campaign tab. It reuses a pool of SubLevel tiles,
 * positions them, and sizes the UITable padding to fit the screen band between two marker
 * transforms. Tab and selection start from ConstInstance, and OnDestroy writes the selection back.
 * Clicking a locked tile plays sound 2, clicking the focused tile starts the level through
 * levelTabHandler, and clicking any other tile moves the focus to it.
 */
using System;
using UnityEngine;
using Paladin.Util;

[Serializable()]
public class SubLevelHandler : MonoBehaviour
{
	public GameObject subLevelPrefab;
	public LevelTabHandler levelTabHandler;
	public UITable uiTable;
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	
	/// <summary>
	/// Pool of tile objects that persists across tab changes. Extra tiles are deactivated rather
	/// than destroyed.
	/// </summary>
	private UnityScript.Lang.Array subLevelGroup;
	private SubLevel subLevel;
	private int currentTabIndex = -1;
	private int currentSubLevelIndex;
	private int item_column = 3;
	private int item_row = 2;

	private float item_width_base = 209;
	private float item_height_base = 169;

	private float item_x_offset = 60;
	private float item_y_offset = 60;
	
	/// <summary>
	/// One row per tab: column count, scale, x offset and y offset. Tab 7, for example, has five
	/// columns at scale 0.85.
	/// </summary>
	[NonSerialized]
	private static float[][] subLevelLayout = new float[][] {
		new float[] { 1, 1.5f, 60, 60 }, new float[] { 3, 1f, 60, 60 }, new float[] { 3, 1f, 60, 60 }, new float[] { 4, 1f, 60, 60 }, new float[] { 4, 1f, 60, 60 }, new float[] { 4, 1f, 60, 60 }, new float[] { 4, 1f, 60, 60 }, new float[] { 5, 0.85f, 60, 60 }, new float[] { 5, 0.85f, 60, 60 }
	};
	
	[NonSerialized]
	private static int[][] subLevelMapIndex = new int[][] {
		new int[1], new int[] { 0, 1, 2, 3, 4, 5 }, new int[] { 0, 1, 2, 3, 4, 5 }, new int[] { 0, 1, 2, 3, 4, 5, 6, 7 }, new int[] { 0, 1, 2, 3, 4, 5, 6, 7 }, new int[] { 0, 1, 2, 3, 4, 5, 6, 7 }, new int[] { 0, 1, 2, 3, 4, 5, 6, 7 }, new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }
	};
	
	[NonSerialized]
	private static string subLevelMapPreFix = "_Thumb";
	
	private Rect mRect;
	
	public new void Start()
	{
		currentTabIndex = ConstInstance.mainLevelSelectIndex;
		currentSubLevelIndex = ConstInstance.subLevelSelectIndex;
		int level_count = ConstInstance.CampaignLevelData[currentTabIndex].Length;
		subLevelGroup = new UnityScript.Lang.Array();
		createSubLevel();
	}
	
	/// <summary>
	/// Keeps the selection for the next time the screen is opened.
	/// </summary>
	public new void OnDestroy()
	{
		ConstInstance.subLevelSelectIndex = currentSubLevelIndex;
	}
	
	public new void getTableRect()
	{
		if (topLeft != null && bottomRight != null) {
			Vector3 topLeft_pos = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 bottomRight_pos = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// The band spans the full screen width and runs from the bottom marker's screen y up
			// to the top marker's. If either marker is missing, the last rect is kept.
			Rect objRect = new Rect(0, bottomRight_pos.y, Screen.width, (topLeft_pos.y - bottomRight_pos.y));
			if (objRect != mRect) {
				this.mRect = objRect;
			}
		}
	}

	public new void createSubLevel()
	{
		int level_count = ConstInstance.CampaignLevelData[currentTabIndex].Length;
		int subLevelGroupLength = subLevelGroup.length;
		// Loops over the larger of the level count and the pool size, so tiles left over from a
		// bigger tab get hidden.
		int max = Mathf.Max(level_count, subLevelGroupLength);
		GameObject item = null;
		item_column = (int)subLevelLayout[currentTabIndex][0];
		// Rows are rounded up; for example, 6 levels in 4 columns need 2 rows.
		item_row = Mathf.CeilToInt(((float)level_count / item_column));
		
		float item_width = (item_width_base * subLevelLayout[currentTabIndex][1]);
		float item_height = (item_height_base * subLevelLayout[currentTabIndex][1]);
		
		item_x_offset = subLevelLayout[currentTabIndex][2];
		item_y_offset = subLevelLayout[currentTabIndex][3];
		int i;
		float py;
		for (i = 0; i < max; i++) {
			if (i < level_count) {
				// A pool slot is reused only if it holds a live object. Otherwise a new tile is
				// created and appended to the pool.
				if (i < subLevelGroupLength && Boo.Lang.Runtime.RuntimeServices.ToBool(subLevelGroup[i])) {
					item = subLevelGroup[i] as GameObject;
					item.SetActive(true);
				} else {
					item = Instantiate(subLevelPrefab) as GameObject;
					item.transform.parent = transform;
					subLevelGroup.Add(item);
				}
				item.name = "SubLevel_" + currentTabIndex + "_" + i;
				item.transform.localPosition = Vector3.zero;
				item.transform.localScale = Vector3.one * subLevelLayout[currentTabIndex][1];
				// Grid position: on tab 1 (3 columns, scale 1), i = 4 gives px = 60 + 1 × 209 =
				// 269 and py = 60 − 1 × 169 = −109.
				float px = item_x_offset + ((i % item_column) * item_width);
				item.transform.localPosition = new Vector3(px, 0.0f, 0.0f);
				py = item_y_offset - ((((int)i / item_column) * item_height));
				item.transform.localPosition = new Vector3(px, py, 0.0f);
				subLevel = (SubLevel)item.GetComponent(typeof(SubLevel)) as SubLevel;
				// The thumbnail sprite is the level's base name with "_Thumb" appended. The tile
				// is focused when its index matches the saved selection.
				subLevel.setLevelData(currentTabIndex, i, LevelResourceLoader.level_name[currentTabIndex][i][0] + subLevelMapPreFix, i == currentSubLevelIndex);
				subLevel.setButtonMessageTarget(gameObject);
			} else {
				(subLevelGroup[i] as GameObject).SetActive(false);
			}
		}
		getTableRect();
		
		uiTable.columns = item_column;
	
		item_width = (subLevelLayout[currentTabIndex][1] * item_width_base);
		item_height = (subLevelLayout[currentTabIndex][1] * item_height_base);
		float pipel_scale = ScreenParameter.getReverseScaleY ();
		// Leftover band width, scaled to UI units, is split into equal padding on both sides of
		// each column. The height is split the same way across rows.
		uiTable.padding.x = (((mRect.width*pipel_scale) - (item_column * item_width)) / (item_column * 2));
		uiTable.padding.y = (((mRect.height*pipel_scale) - (item_row * item_height)) / (item_row * 2));

		uiTable.Reposition();
	}
	
	/// <summary>
	/// A rebuild happens only when the tab actually changes, and the selection then resets to the
	/// first level.
	/// </summary>
	public new void setTabItemView()
	{
		if (currentTabIndex != levelTabHandler.getTabIndex())
		{
			currentTabIndex = levelTabHandler.getTabIndex();
			currentSubLevelIndex = 0;
			createSubLevel();
		}
	}

	public new void OnClickTab(GameObject gameObject)
	{
		ConstInstance.PlaySound (0);
		
		if (Debug.isDebugBuild) {
			Debug.Log("SubLevelHandler OnClickTab");
		}
		setTabItemView();
	}
	
	public new void OnClickItem(GameObject gameObject)
	{
		if (Debug.isDebugBuild) {
			Debug.Log("SubLevelHandler OnClickItem");
		}
		subLevel = (SubLevel)gameObject.GetComponent(typeof(SubLevel)) as SubLevel;
		if (subLevel.getLocked())
		{
			ConstInstance.PlaySound (2);
		}
		else
		{
			ConstInstance.PlaySound (0);
			// A second click on the already focused tile starts the level.
			if (currentSubLevelIndex == subLevel.getItemIndex())
			{
				levelTabHandler.OnClickPlay(gameObject);
			}
			else
			{
				// Holds the clicked tile's index. The clicked tile gains focus, the previously
				// selected tile from the pool loses it, and the selection moves to the click.
				int old_sel = subLevel.getItemIndex();
				subLevel.setFocus(true);
				subLevel = (SubLevel)(subLevelGroup[currentSubLevelIndex] as GameObject).GetComponent(typeof(SubLevel)) as SubLevel;
				subLevel.setFocus(false);
				currentSubLevelIndex = old_sel;
			}
		}
	}
	
	public new int getSubLevelIndex()
	{
		return currentSubLevelIndex;
	}
	
	public new void Main()
	{
	}
}
