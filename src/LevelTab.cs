	/*
	 * Sits on each level tab instance and holds the tab's sprite, lock overlay and index. When the
	 * tab handler builds the tab, it uses these methods to wire the drag camera, button message
	 * targets and arrow handler.
	 */
	using UnityEngine;
	
	[System.Serializable]
	public class LevelTab : MonoBehaviour {
		
		public UISprite tabSprite;
		public UISprite tabLocked;
		private int tabIndex;
		private bool tabStatus=true;
		
		public virtual void setItemSprite (string spriteName) {
			tabSprite.spriteName = spriteName;
		}
		
		public virtual UISprite getSprite(){
			return tabSprite;
		}
		
		public virtual UISprite getLocked(){
			return tabLocked;
		}

		/// <summary>
		/// Sets tabStatus and the overlay's visibility together. tabStatus starts true until this
		/// is first called.
		/// </summary>
		public virtual void setTabLocked(bool _locked){
			tabStatus = _locked;
			tabLocked.gameObject.SetActive(_locked);
		}
		
		public virtual bool getTabLocked(){
			return tabStatus;
		}				
		
		/// <summary>
		/// Reads the width from the sprite's local x scale, not from the handler's item spacing.
		/// </summary>
		public virtual float getTabWidth(){
			return tabSprite.transform.localScale.x;
		}
		
		public virtual void setTabIndex(int index){
			tabIndex = index;
		}
		
		public virtual int getTabIndex(){
			return tabIndex;
		}
		// * select lock *
		public virtual void setFocus(UISprite itemFocus){
			// do nothing
		}
		
		// * set and add tab info*
		public virtual void setViewCamera (UIDraggableCamera viewCamera){
			
			// Requires a UIDragCamera on the same object, as the result is used without a check.
			var a = GetComponent(typeof(UIDragCamera)) as UIDragCamera;
			a.draggableCamera = viewCamera;
		}
		
		public virtual void setButtonMessageTarget(GameObject gameObject){
			
			var t = GetComponent(typeof(UIButtonMessage)) as UIButtonMessage;
			
			t.target = gameObject;			
		}
		
		/// <summary>
		/// Adds a new UIButtonMessage on each call instead of reusing the existing one, so one
		/// click notifies both the setButtonMessageTarget target and this target.
		/// </summary>
		public virtual void addButtonMessageTarget(GameObject targetGO, string functionName){
			
			var t = gameObject.AddComponent(typeof(UIButtonMessage)) as UIButtonMessage;
			
			t.target = targetGO;
			t.functionName = functionName; 	
		}
		
		/// <summary>
		/// Requires a TabArrowHandler on the same object.
		/// </summary>
		public virtual void setDragTarget(UIDraggableCamera viewCamera, UIButton arrowLeft, UIButton arrowRight){
			var t = gameObject.GetComponent(typeof(TabArrowHandler)) as TabArrowHandler;
			t.draggableCamera = viewCamera;
			t.arrowLeft = arrowLeft;
			t.arrowRight = arrowRight;
		}
					
		// * event *
		public virtual void OnClick() {
			// empty event
		}
	
	}
