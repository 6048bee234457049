	/*
	 * Shows or hides the left and right scroll arrows based on the offset needed to fit the
	 * parent's widget bounds inside the draggable camera's view, recomputed on each drag or
	 * scroll. isShowArrow is static, so showArrow on any instance turns arrow updates on or off
	 * for all of them; instance holds the last one awakened.
	 */
	using UnityEngine;
	
	[System.Serializable]
	public class TabArrowHandler : MonoBehaviour  {
		
		public UIDraggableCamera draggableCamera;
		public UIButton arrowLeft;
		public UIButton arrowRight;
		static public TabArrowHandler instance;
		
		public virtual void Awake() {
			instance = this;
		}
		
		static private bool isShowArrow = true;
		
		public virtual void showArrow(bool isShow){
			
			if(arrowLeft==null || arrowRight == null){
				if(Debug.isDebugBuild)
					Debug.LogError(""+this.name+"->沒有掛上左右箭頭按鈕物件");
			}
			
			isShowArrow = isShow;
			arrowLeft.gameObject.SetActive(isShowArrow);
			arrowRight.gameObject.SetActive(isShowArrow);
			
		}
		
		public virtual void OnDrag(Vector2 delta) {
			setArrow();
		}
		
		public virtual void OnScroll(float delta){
			setArrow();
		}
		
		/// <summary>
		/// Calculate the constraint offset data for the specified rectangle/vector combination.
		/// </summary>
		
		 public virtual Vector3 CalculateConstrainOffset () {
			var campra = draggableCamera.camera;
			// Converts the camera viewport to screen pixels and then to world space, so it can be
			// compared with the world-space widget bounds.
			Vector3 cMin = new Vector3(campra.rect.xMin * Screen.width, campra.rect.yMin * Screen.height, 0.0f);
			Vector3 cMax = new Vector3(campra.rect.xMax * Screen.width, campra.rect.yMax * Screen.height, 0.0f);
			cMin = campra.ScreenToWorldPoint(cMin);
			cMax = campra.ScreenToWorldPoint(cMax);
			
            // Uses the bounds of the parent, the whole row of tabs.
            var bounds = NGUIMath.CalculateAbsoluteWidgetBounds(transform.parent);
			var a = new Vector2(bounds.min.x, bounds.min.y);
			var b = new Vector2(bounds.max.x, bounds.max.y);
			
			return NGUIMath.ConstrainRect(a, b , cMin, cMax);
		}
		
		public virtual void setArrow(){
						
			var offset = CalculateConstrainOffset();

			if(isShowArrow){
				// A negative x offset hides the left arrow and a positive one hides the right; at
				// zero, both stay visible.
				arrowLeft.gameObject.SetActive((offset.x < 0)?false:true);
				arrowRight.gameObject.SetActive((offset.x > 0)?false:true);
			}			
		}
	
	}
