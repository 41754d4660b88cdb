using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// <summary>The shop's prefabs (shop item, LoadingPanel, purchase animation) and pop-up, shared by the scenes.</summary>
	public static class Shop
	{
		public const string ItemPrefab = "ShopItem";
		public const string PurchaseAnimationPrefab = "PurchaseAnimation";

		public static void Register()
		{
			UnityHost.RegisterPrefab(ItemPrefab, () =>
			{
				var item = Build.Obj(ItemPrefab, null);
				item.AddComponent<Image>();
				Build.Image("ItemImg", item.transform);
				Build.Text("ItemNameText", item.transform);
				Build.Text("ItemDescriptionText", item.transform);
				var buy = Build.Button("ItemBuyButton", item.transform, null);
				Build.Text("ButtonText", buy.transform);
				Build.Text("CurrencyText", buy.transform);
				return item;
			});
			UnityHost.RegisterPrefab("LoadingPanel", () =>
			{
				var panel = Build.Obj("LoadingPanel", null);
				panel.AddComponent<Image>();
				Build.Animator(Build.Image("Image", panel.transform).gameObject);
				return panel;
			});
			UnityHost.RegisterPrefab(PurchaseAnimationPrefab, () =>
			{
				var anim = Build.Obj(PurchaseAnimationPrefab, null);
				Build.Animator(anim);
				anim.AddComponent<GeneralFunctions>();
				Build.Image("Stars", anim.transform);
				var holder = Build.Obj("RotationHolder", anim.transform).transform;
				Build.Image("ItemImg", holder);
				Build.Text("ItemText", holder);
				Build.Image("Frame", holder);
				Build.Image("FadeIn", holder);
				return anim;
			});
			UnityHost.RegisterClip("PurchaseCompletedDismiss", 0.4f, "Destroy");
		}

		/// <summary>The single-item pop-up (also the purchase-completed pop-up), built under the canvas
		/// as Canvas/ShopItemPopup with FadePanel and Bg (ItemImg, TitleText, DescText, Badge/BadgeText,
		/// BuyButton with PriceText and CurrencyText, CloseButton).</summary>
		public static SingleShopItemController Popup(Transform canvas)
		{
			var popup = Build.Obj<SingleShopItemController>("ShopItemPopup", canvas);
			popup.fadePanel = Build.Image("FadePanel", popup.transform, false);
			popup.bg = Build.Image("Bg", popup.transform, false).transform;
			popup.itemImg = Build.Image("ItemImg", popup.bg);
			popup.titleText = Build.Text("TitleText", popup.bg);
			popup.descText = Build.Text("DescText", popup.bg);
			popup.badge = Build.Image("Badge", popup.bg).gameObject;
			popup.badgeText = Build.Text("BadgeText", popup.badge.transform);
			popup.buyButton = Build.Button("BuyButton", popup.bg, null);
			popup.priceText = Build.Text("PriceText", popup.buyButton.transform);
			popup.currencyText = Build.Text("CurrencyText", popup.buyButton.transform);
			popup.closeButton = Build.Button("CloseButton", popup.bg, popup.ClosePopup);
			popup.itemSprites = Build.Sprites("ShopItem", 7);
			popup.purchaseAnimationPrefab = Resources.Load<GameObject>(PurchaseAnimationPrefab);
			return popup;
		}

		/// <summary>Links a ShopScript as the editor would: the item prefab, its slots, the item sprites
		/// and pop-up, and the Purchaser on the same object (added when the object has none).</summary>
		public static void Link(ShopScript shop, Transform[] slots, SingleShopItemController popup)
		{
			shop.itemPrefab = Resources.Load<GameObject>(ItemPrefab);
			shop.itemPositions = slots;
			shop.itemSprites = popup.itemSprites;
			shop.purchaseCompletedPopup = popup;
			shop.purchaser = shop.GetComponent<Purchaser>() ?? shop.gameObject.AddComponent<Purchaser>();
		}
	}
}
