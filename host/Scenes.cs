// The host's scene table: which objects, with which scripts, each scene starts with.
// It stands for the Unity scene files, which are not here; everything else is made on demand.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void Register()
	{
		Menus();
		CollectionAndDeck();
		ShopScene();
		Practice();
		Versus();
		Engine.Scenes["Titlescreen"] = () => {
			Canvas("Canvas_Maintenance", true);
			Canvas("Canvas_Register", false);
			Canvas("Canvas_Title_Response", false);
			Canvas("Canvas_Wrong_Version", false);
			GameObject forgot = Canvas("Canvas_Forgot_Password", false);
			Login login = Obj("Main Camera").AddComponent<Login>();
			login.email = login.emailtext = Obj("Email");
			login.password = login.passwordtext = Obj("Password");
			login.emailforgot = Obj("EmailForgot", forgot);
			login.email.AddComponent<InputField>();
			login.password.AddComponent<InputField>();
			login.emailforgot.AddComponent<InputField>();
			// The remember toggle starts on, as a toggle made from Unity's menu does.
			login.remember = Obj("Remember").AddComponent<Toggle>();
			login.remember.isOn = true;
		};
		Engine.Scenes["LoggingIn"] = () => {
			Obj("SceneLoader");
			Obj("Main Camera").AddComponent<LoggingIn>();
		};
		Engine.Scenes["Main"] = () => {
			Canvases(false, "Canvas_Deck", "Canvas_GiveGold", "Canvas_GiveGold2", "Canvas_Practice",
				"Canvas_SkipTut", "Canvas_Upgrade");
			GameObject setName = Canvas("Canvas_SetName", false);
			Obj("Prompt", setName).AddComponent<Text>().text = "Choose your name";
			Obj("CardGiven", GameObject.Find("Canvas_Upgrade"));
			GameObject battle = Canvas("Canvas_Battle", false);
			MainMenu menu = Obj("Main Camera").AddComponent<MainMenu>();
			menu.username = Obj("Username", setName);
			menu.username.AddComponent<InputField>();
			// The battle popup: practice, then the two PvP buttons that a tutorial step locks.
			Labelled("Practice", battle, "Practice").onClick.AddListener(menu.practice);
			Labelled("Unranked", battle, "Unranked").onClick.AddListener(menu.unranked);
			Labelled("Ranked", battle, "Ranked").onClick.AddListener(menu.ranked);
			// The bottom bar: MainMenuButtons hands each button's label to MainMenu.menuSelected.
			GameObject bar = Obj("HorLayoutHand");
			foreach (var (name, label) in new[] { ("Buttons_Collection", "Card Collection"), ("Buttons_Deck", "Deck"),
				("Buttons_Battle", "Battle"), ("Buttons_Shop", "Shop"), ("Buttons_Account", "Account") }) {
				Labelled(name, bar, label).gameObject.AddComponent<MainMenuButtons>();
			}
			SlideMenu();
		};
	}

	// Each group of scenes is registered by its own file beside this one.
	static partial void Menus();
	static partial void CollectionAndDeck();
	static partial void ShopScene();
	static partial void Practice();
	static partial void Versus();

	/// <summary>A scene object, at the root or under a parent.</summary>
	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.SetParent(parent.transform, false);
		}
		return go;
	}

	public static GameObject Canvas(string name, bool enabled)
	{
		GameObject go = Obj(name);
		go.AddComponent<Canvas>().enabled = enabled;
		return go;
	}

	public static void Canvases(bool enabled, params string[] names)
	{
		foreach (string name in names) {
			Canvas(name, enabled);
		}
	}
}
