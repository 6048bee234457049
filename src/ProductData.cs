/*
 * A UI entry for one product. showHaveProduct shows the owned marker and sets isHave, and a click
 * plays sound 0 unless told not to and moves the focus sprite onto this entry.
 */
using UnityEngine;
using System;

[Serializable]
public class ProductData : MonoBehaviour
{
		public UISprite haveTexture;
		public bool isHave=false;
		public int itemIndex=0;
		public UISprite uiFocus;


		public void Start ()
		{
				
		}

		public virtual void showHaveProduct()
		{
				if (haveTexture) {
						haveTexture.gameObject.SetActive(true);
				}
				isHave = true;
		}

		public void OnClick ()
		{
				OnClick(true);
				
		}
		
		public virtual void OnClick (bool is_play_sound)
		{
				if(Debug.isDebugBuild)
				{
						Debug.Log ("ProductData OnClick");
				}

				if(is_play_sound)
				{
						ConstInstance.PlaySound(0);
				}
				// The focus first takes this entry's world position and is then shifted in its own
				// local space, so a local position of (10, 5) becomes (9, 6).
				if (uiFocus) {
                    uiFocus.gameObject.transform.position = this.gameObject.transform.position;
                    Vector3 focusPosition = uiFocus.gameObject.transform.localPosition;
                    focusPosition.x -= 1;
                    focusPosition.y += 1;
                    uiFocus.gameObject.transform.localPosition = focusPosition;
				}

		}
    public virtual void Main() {
		}
}
