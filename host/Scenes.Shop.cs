// The Shop scene: the Shop script on "Main Camera", the 15 shop item buttons, the overlay canvases
// that start hidden, the card slots inside their canvases, and the slide menu.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void ShopScene()
	{
		Engine.Scenes["Shop"] = () => {
			Canvases(false, "Canvas_Result_Good", "Canvas_Result_Bad", "Canvas_CashView", "Canvas_PackConfirm",
				"Canvas_CoinRefresh", "Canvas_VIPmax", "Canvas_TutorialPack", "Canvas_TutorialConfirm", "Canvas_TutorialGetCards");
			// The item panel: its backdrop Image on the canvas itself, the item body inside it.
			GameObject shopView = Canvas("Canvas_ShopView", false);
			shopView.AddComponent<Image>();
			Obj("ShopSelectBody", shopView);
			Obj("TutorialSelectBody", Canvas("Canvas_TutorialShopView", false));
			GameObject vipLevel = Canvas("Canvas_vipLevel", false);
			Obj("VIP_current", vipLevel);
			Obj("VIP_target", vipLevel);
			for (int i = 1; i <= 6; i++) {
				Obj("CardAwarded" + i, Canvas("Canvas_" + i, false));
				Obj("tutorialCardAwarded" + i, Canvas("Canvas_tutorial" + i, false));
			}
			for (int i = 1; i <= 5; i++) {
				Canvas("Canvas_CoinConfirm" + i, false);
			}
			// The card effects; each spawns its particles while it is shown.
			GameObject particle = Obj("FireParticle");
			particle.SetActive(false);
			for (int i = 1; i <= 6; i++) {
				Obj("CardFX" + i).AddComponent<FireParticalEffect>().particlePrefab = particle;
			}
			// Shop items 1-10 are packs, 11-15 coin bundles; each button's label is its item id.
			for (int i = 1; i <= 15; i++) {
				GameObject item = Obj("ShopItem" + i);
				ShopButtonSelect select = item.AddComponent<ShopButtonSelect>();
				Button button = item.AddComponent<Button>();
				button.onClick.AddListener(i <= 10 ? (UnityEngine.Events.UnityAction)select.ClickMe : select.CashVersionClickMe);
				Obj("ShopItem" + i + "Label", item).AddComponent<Text>().text = i.ToString();
			}
			Shop shop = Obj("Main Camera").AddComponent<Shop>();
			shop.CoinsInShop = Obj("CoinsInShop");
			shop.GemsInShop = Obj("GemsInShop");
			SlideMenu();
		};
	}
}
