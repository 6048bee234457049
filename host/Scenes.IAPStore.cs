using System;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The in-app store (IAPStore): the product tabs, the chosen product's price and info, buy,
	/// restore and back, cash and coin, and the coin-for-cash confirm pop-up. The store and the
	/// pop-up sit on layers of their own, each seen by its own UI camera, so that the camera that
	/// ProductMain turns off really takes no clicks.
	/// </summary>
	public static partial class Scenes
	{
		const int StoreLayer = 8;
		const int StorePopUpLayer = 9;

		static partial void RegisterIAPStore()
		{
			EngineLoop.RegisterScene("IAPStore", IAPStore);
		}

		static void IAPStore()
		{
			Transform root;
			UICamera mainCamera = UIRoot("StoreRoot", out root);
			mainCamera.GetComponent<Camera>().cullingMask = 1 << StoreLayer;
			GameObject popUpCameraObj = Obj("PopUpCamera", root);
			Camera popUpView = popUpCameraObj.AddComponent<Camera>();
			popUpView.cullingMask = 1 << StorePopUpLayer;
			popUpView.orthographic = true;
			UICamera popUpCamera = popUpCameraObj.AddComponent<UICamera>();
			popUpCamera.enabled = false;

			GameObject panel = Obj("MainPanel", root);
			panel.AddComponent<UIPanel>();
			ProductMain store = panel.AddComponent<ProductMain>();
			store.uiCamera_Main = mainCamera;
			store.uiCamera_PopUp = popUpCamera;
			store.cashText = Label(panel.transform, "Cash", "0");
			store.coinText = Label(panel.transform, "Coin", "0");

			// The product tabs, one per IAPStoreItemIndex, in a table that also keeps the tab focus.
			GameObject products = Obj("Products", panel.transform);
			store.uiTable = products.AddComponent<UITable>();
			store.buttonGroupHandler = products.AddComponent<ButtonGroupHandler>();
			UISprite focus = Sprite(panel.transform, "Focus", "iap_focus");
			int count = Enum.GetValues(typeof(IAPStoreItemIndex)).Length;
			store.productObject = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				GameObject tab = Button(products.transform, ((IAPStoreItemIndex)i).ToString(), panel, "OnButtonChoose");
				tab.GetComponent<UISprite>().spriteName = "iap_icon_" + i.ToString("00");
				ProductData product = tab.AddComponent<ProductData>();
				product.itemIndex = i;
				product.uiFocus = focus;
				product.haveTexture = Sprite(tab.transform, "Have", "iap_have");
				product.haveTexture.gameObject.SetActive(false);
				store.productObject[i] = tab;
			}
			store.buttonGroupHandler.Tabs = store.productObject;

			// The chosen product: info, price (text, or a coin-price sprite), owned mark, buy.
			store.ItemMessage = Sprite(panel.transform, "Info");
			store.ItemPriceSprite = Sprite(panel.transform, "PriceSprite");
			store.ItemPriceText = Label(panel.transform, "Price");
			store.ItemStatus = Sprite(panel.transform, "Owned", "iap_owned");
			store.buyButton = Button(panel.transform, "Buy", panel, "OnButtonPurchase").GetComponent<UIButton>();
			store.restoreButton = Button(panel.transform, "Restore", panel, "OnButtonRestore").GetComponent<UIButton>();
			store.backButton = Button(panel.transform, "Back", panel, "OnButtonBack").GetComponent<UIButton>();
			store.loadingIcon = Obj("Loading", panel.transform);
			Label(store.loadingIcon.transform, "Text", "Loading...");
			store.loadingIcon.SetActive(false);

			// The confirm pop-up of the coin-for-cash trades.
			GameObject popUp = Obj("PurchaseConfirm", root);
			popUp.AddComponent<UIPanel>();
			store.purchaseConfirmPage = popUp;
			store.gui_purchaseConfirm_bg = Sprite(popUp.transform, "Background", "iap_confirm_bg");
			// The background fills the middle of the screen (the orthographic view is 15 x 10 units).
			store.gui_purchaseConfirm_bg.transform.localScale = new Vector3(6f, 4f, 1f);
			store.gui_purchaseConfirm_Coin = Label(popUp.transform, "Coin");
			store.gui_purchaseConfirm_Cash = Label(popUp.transform, "Cash");
			Button(popUp.transform, "OK", panel, "OnButtonPurchaseConfirmOK");
			Button(popUp.transform, "Cancel", panel, "OnButtonPurchaseConfirmCancel");

			SetLayer(panel.transform, StoreLayer);
			SetLayer(popUp.transform, StorePopUpLayer);
		}

		static void SetLayer(Transform t, int layer)
		{
			t.gameObject.layer = layer;
			for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i), layer);
		}
	}
}
