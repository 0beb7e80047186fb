// The scene table for the collection and deck screens, and the Test scene that MainMenu.test() loads.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static readonly string[] StatLabels = { "Height", "Length", "Wingspan", "Weight", "Speed" };

	static partial void CollectionAndDeck()
	{
		Engine.Scenes["Collection"] = () => {
			Canvas("Canvas_Deck", true);
			for (int page = 1; page <= 8; page++) {
				Canvas("Canvas_Cards_" + page, page == 1);
			}
			Canvases(false, "Canvas_Tutorial1", "Canvas_Tutorial2", "Canvas_Tutorial3", "Canvas_Tutorial4",
				"Canvas_Tutorial5", "Canvas_Tutorial6", "Canvas_Tutorial7");
			GameObject camera = Obj("Main Camera");
			Collection collection = camera.AddComponent<Collection>();
			SlideMenu();
			collection.pageDown = SceneButton("pageDown", null, collection.PageDOWN);
			collection.pageUP = SceneButton("pageUP", null, collection.PageUP);

			// The grid: 10 tiles a page. Children in the order the scripts index them:
			// images 1 tint, 3 art, 4 bar, 5 bar fill (the 8th RectTransform), 6 upgrade marker;
			// texts 0 level, 1 title, 2 count, 3 "/", 4 needed, 5 number, 6 marker label, 7 number.
			for (int q = 1; q < 80; q++) {
				GameObject card = Obj("card" + q, GameObject.Find("Canvas_Cards_" + ((q - 1) / 10 + 1)));
				card.AddComponent<Image>();
				Obj("Frame", card).AddComponent<Image>();
				Obj("Face", card).AddComponent<Image>();
				Obj("Art", card).AddComponent<Image>();
				Obj("Level", card).AddComponent<Text>();
				Obj("Title", card).AddComponent<Text>();
				GameObject bar = Obj("Bar", card);
				bar.AddComponent<Image>();
				Obj("BarFill", bar).AddComponent<Image>();
				Obj("Count", card).AddComponent<Text>();
				Obj("Slash", card).AddComponent<Text>();
				Obj("Needed", card).AddComponent<Text>();
				Obj("Number", card).AddComponent<Text>();
				InspectCards inspect = card.AddComponent<InspectCards>();
				card.AddComponent<Button>().onClick.AddListener(inspect.OnPointerClick);
				GameObject upgrade = Obj("Button" + q, card);
				upgrade.AddComponent<Image>();
				UpgradeCard upgradeCard = upgrade.AddComponent<UpgradeCard>();
				upgrade.AddComponent<Button>().onClick.AddListener(upgradeCard.OnClick);
				Obj("Label", upgrade).AddComponent<Text>().text = "UPGRADE";
				Obj("Number", upgrade).AddComponent<Text>();
			}

			GameObject details = Canvas("Canvas_Card_Details", false);
			CardPanel("CardInspect", details);
			SceneButton("leveldown", details, collection.CardInspectedLevelDown);
			SceneButton("levelup", details, collection.CardInspectedLevelUp);
			SceneButton("CloseInspect", details, collection.CloseInspect);
			GameObject upgradeCanvas = Canvas("Canvas_Card_Upgrade", false);
			GameObject upgradePanel = CardPanel("CardUpgrade", upgradeCanvas);
			SceneButton("UpgradeTheCard", upgradePanel, collection.UpgradeTheCard);
			SceneButton("CloseUpgrade", upgradeCanvas, collection.CloseUpgrade);
		};

		Engine.Scenes["Deck"] = () => {
			Canvases(false, "Canvas_Tutorial1", "Canvas_Tutorial2", "Canvas_Tutorial3", "Canvas_Tutorial4",
				"Canvas_Tutorial5", "Canvas_Tutorial6", "Canvas_Tutorial7", "Canvas_movingDino");
			GameObject camera = Obj("Main Camera");
			camera.AddComponent<ToggleFilters>();
			Deck deck = camera.AddComponent<Deck>();
			SlideMenu();

			// The entries of the owned-card list are clones of this prefab: a ScrollRect (its
			// vertical flag marks a card free) and the inspector a click opens.
			GameObject entry = (GameObject)Resources.Load("scrollrectcard");
			entry.GetComponent<ScrollRect>();
			entry.GetComponent<InspectCardsDeckCard>();
			Obj("HorLayoutHand", Obj("ScrollViewHand"));

			// The 30 slots in rows of 6; text 2 is the slot's own number.
			GameObject slots = Obj("DeckSlots");
			for (int i = 1; i <= 30; i++) {
				GameObject slot = Obj("deck" + i, slots);
				slot.transform.localPosition = new Vector3((i - 1) % 6 * 100f, -(i - 1) / 6 * 140f, 0f);
				SlotChildren(slot, i.ToString());
				slot.AddComponent<DropZone>();
				slot.AddComponent<InspectCardsDeck>();
				slot.AddComponent<DeckSwapImageMove>();
			}
			// The copy that follows the pointer; DeckSwapCards lifts it four parents up.
			GameObject moving = Obj("MovingDino", Obj("MovingSlot", Obj("MovingLayout", Obj("MovingPanel", GameObject.Find("Canvas_movingDino")))));
			SlotChildren(moving, "");
			moving.AddComponent<DeckSwapCards>();

			GameObject details = Canvas("Canvas_Card_Details", false);
			CardPanel("CardInspect", details);
			SceneButton("CloseInspect", details, deck.CloseInspect);
		};

		// A sandbox scene: the inventory drag of Draggable onto equipment slots, and the small
		// pointer scripts (hover resizing of the battle-log button, card selection).
		Engine.Scenes["Test"] = () => {
			GameObject sword = Obj("Sword");
			sword.AddComponent<Image>();
			sword.AddComponent<Draggable>();
			Obj("Tooltip", sword).AddComponent<Canvas>();
			foreach (string slot in new[] { "Helm", "Chest", "Legs", "Shield", "Ring", "Belt", "Boots", "Weapon" }) {
				Obj(slot).AddComponent<Image>();
			}
			Obj("BattleLogButton").AddComponent<MouseOverResizer>();
			Obj("Card").AddComponent<CardSelected>();
		};
	}

	static Button SceneButton(string name, GameObject parent, UnityEngine.Events.UnityAction onClick)
	{
		Button button = Obj(name, parent).AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	// A card panel (CardInspect, CardUpgrade): images 1 tint, 4 art; texts 0 level, 1 title,
	// the odd ones 3 to 11 the stat values beside their labels, 12 the card number.
	static GameObject CardPanel(string name, GameObject parent)
	{
		GameObject panel = Obj(name, parent);
		for (int i = 0; i < 5; i++) {
			Obj(name + "Image" + i, panel).AddComponent<Image>();
		}
		Obj("Level", panel).AddComponent<Text>();
		Obj("Title", panel).AddComponent<Text>();
		foreach (string label in StatLabels) {
			Obj(label + "Label", panel).AddComponent<Text>().text = label;
			Obj(label, panel).AddComponent<Text>();
		}
		Obj("Number", panel).AddComponent<Text>();
		return panel;
	}

	// A deck slot (and MovingDino): images 0 rarity frame, 2 art; texts 0 level, 1 card number, 2 slot number.
	static void SlotChildren(GameObject slot, string number)
	{
		slot.AddComponent<Image>();
		Obj("Face", slot).AddComponent<Image>();
		Obj("Art", slot).AddComponent<Image>();
		Obj("Level", slot).AddComponent<Text>();
		Obj("Card", slot).AddComponent<Text>();
		Obj("Slot", slot).AddComponent<Text>().text = number;
	}
}
