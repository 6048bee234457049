/*
 * Highlights one tab in a set by tinting the first UISprite under each tab: the chosen tab gets
 * OnFocusColor, the others OnNormalColor, and tabIndex records the choice.
 */
using UnityEngine;

[System.Serializable]
public class ButtonGroupHandler : MonoBehaviour {

	public GameObject[] Tabs;
	public Color OnFocusColor = Color.white;
	public Color OnNormalColor = Color.gray;
	
	private UISprite[] TabSprite;

	private int tabIndex;

	public void Start() {
		initTab();
	}

	/// <summary>
	/// Copies the given objects into Tabs, then rebuilds the sprite cache and the highlight.
	/// </summary>
	public void createTab(int count, GameObject[] tabObjects) {
		Tabs = new GameObject[tabObjects.Length];
		for (int i = 0; i < Tabs.Length; i++) {
			Tabs[i] = tabObjects[i];
		}
		initTab();
	}
	
	/// <summary>
	/// With no tabs it returns early, leaving TabSprite unset; otherwise it re-applies the
	/// highlight to the stored tabIndex, which must be within Tabs.
	/// </summary>
	public void initTab() {
		if(Tabs.Length == 0) {
			return;
		}
		TabSprite = new UISprite[Tabs.Length];
		for (int i =0; i<Tabs.Length; i++) {
			TabSprite[i] = Tabs[i].GetComponentInChildren(typeof(UISprite)) as UISprite;
		}
		OnClick(Tabs[tabIndex]);
	}
	
	public int getTabIndex() {
		return tabIndex;
	}

	public void setTabIndex(int index) {
		tabIndex = index;
		OnClick(Tabs[tabIndex]);
	}

	/// <summary>
	/// An object not in Tabs unfocuses every tab and leaves tabIndex unchanged.
	/// </summary>
	public void OnClick(GameObject gameObject) {
		for (int i = 0; i < Tabs.Length; i++) {
			if(gameObject == Tabs[i]) {
				getFocus(i);
				tabIndex = i;
			}else {
				lostFocus(i);
			}
		}
	}

	public void getFocus(int index) {
		setTabDepth(index, OnFocusColor);		
	}

	public void lostFocus(int index) {
		setTabDepth(index, OnNormalColor);
	}

	/// <summary>
	/// Does nothing before initTab has cached sprites, or for a tab without a UISprite.
	/// </summary>
	public void setTabDepth(int index, Color color) {
		if (TabSprite != null && TabSprite[index]) {
			TabSprite[index].color = color;
		}
	}

	public void Main () {
	}
}
