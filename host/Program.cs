// The host: plays the part of the Unity player. It starts at the scene "Titlescreen", reads one
// command a line from standard input and prints what the screen shows after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public const string Help = "commands: type <object> [text] | click <object> | call <Script> <method> [arg] | "
		+ "drag <object> <target> | hover [object] | key <KeyCode> | wait <seconds> | show | quit   (quote names with spaces: \"Main Camera\")";

	public static void Main(string[] args)
	{
		Start();
		Console.WriteLine(Help);
		// One second of play runs before the first prompt so the title scene can start and its
		// screen is printed.
		Console.WriteLine(Run("wait 1"));
		string line;
		// The loop ends at the end of input or once Engine reports that a quit was requested.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			// Blank lines and lines starting with # are skipped, so a command script can carry its
			// own notes.
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) {
				continue;
			}
			Console.WriteLine("> " + line);
			Console.WriteLine(Run(line));
		}
	}

	/// <summary>Sets up the player as Unity would and loads the first scene.</summary>
	public static void Start()
	{
		// Both the default for new threads and the current thread use the invariant culture, so
		// "0.5" parses and prints the same on every machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		Time.captureFramerate = 30;
		// The scene table is filled before the first scene is asked for by name.
		Scenes.Register();
		Engine.Start("Titlescreen");
	}

	/// <summary>Runs one typed command; returns what the screen shows after it.</summary>
	public static string Run(string line)
	{
		List<string> words = Split(line);
		string command = words.Count > 0 ? words[0] : "";
		// A missing word becomes "" rather than an index error; an empty or unknown name then
		// fails inside the command and is reported by the catch below.
		string Arg(int i) => words.Count > i ? words[i] : "";
		try {
			switch (command) {
			case "type":
				// The remaining words are joined by single spaces, since Split drops empty words:
				// type Email a  b sets "a b".
				GameObject.Find(Arg(1)).GetComponent<InputField>().text = string.Join(" ", words.Skip(2));
				break;
			case "click":
				Engine.Click(GameObject.Find(Arg(1)));
				break;
			case "call":
				Call(Arg(1), Arg(2), words.Skip(3).ToArray());
				break;
			case "drag":
				Engine.Drag(GameObject.Find(Arg(1)), GameObject.Find(Arg(2)));
				break;
			case "hover":
				// Hover with no object passes null.
				Engine.Hover(words.Count > 1 ? GameObject.Find(Arg(1)) : null);
				break;
			case "key":
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), Arg(1)));
				break;
			case "wait":
				// Wait returns here and does not add the extra second that other commands get.
				Engine.Run(float.Parse(Arg(1), CultureInfo.InvariantCulture));
				return Screen();
			case "show":
				return Screen();
			case "quit":
				Application.Quit();
				return "bye";
			default:
				return Help;
			}
		}
		catch (Exception e) {
			// Any failure becomes a one-line error, and the screen is not printed.
			return "error: " + e.Message;
		}
		// Each action is followed by one second of play so that its effects show.
		Engine.Run(1f);
		return Screen();
	}

	static void Call(string scriptName, string method, string[] args)
	{
		// The first object, in Engine.Objects order, with a component whose type name matches
		// exactly.
		MonoBehaviour script = Engine.Objects().Select(go => Script(go, scriptName)).FirstOrDefault(s => s != null);
		if (script == null) {
			throw new Exception("no " + scriptName + " in the scene");
		}
		// The first public method with this name and argument count wins; if none matches, First
		// throws and the error is reported.
		MethodInfo info = script.GetType().GetMethods().First(m => m.Name == method && m.GetParameters().Length == args.Length);
		// Each word is converted to its parameter type, so "2" becomes the int 2.
		object[] values = info.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		object result = info.Invoke(script, values);
		// A method that returns an IEnumerator is run as a coroutine on the same script.
		if (result is System.Collections.IEnumerator routine) {
			script.StartCoroutine(routine);
		}
	}

	static MonoBehaviour Script(GameObject go, string name)
	{
		return go.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().Name == name);
	}

	/// <summary>The active scene, the enabled canvases with their texts, the other texts and the sprite names.</summary>
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "\n");
		foreach (GameObject go in Engine.Objects()) {
			if (!Engine.Clickable(go)) {
				continue;
			}
			// Any child gets one level of indent, however deep it is.
			string indent = go.transform.parent == null ? "" : "  ";
			if (go.GetComponents<Canvas>().Length > 0) {
				screen.Append("[" + go.name + "]\n");
			}
			foreach (InputField input in go.GetComponents<InputField>()) {
				screen.Append(indent + go.name + " (input): " + input.text + "\n");
			}
			foreach (Text text in go.GetComponents<Text>()) {
				if (text.enabled && !string.IsNullOrEmpty(text.text)) {
					// Line breaks become " / " so each text stays on one output line.
					screen.Append(indent + go.name + ": " + text.text.Replace("\n", " / ") + "\n");
				}
			}
			if (go.transform.localScale.x != 1f || go.transform.localScale.y != 1f) {
				// Only x is printed, rounded to two places, so a scale of 0.75 shows as "0.75".
				screen.Append(indent + go.name + " (scale): " + go.transform.localScale.x.ToString("0.##", CultureInfo.InvariantCulture) + "\n");
			}
			foreach (Image image in go.GetComponents<Image>()) {
				if (image.enabled && image.sprite != null) {
					screen.Append(indent + go.name + " (sprite): " + image.sprite.name + "\n");
				}
				else if (image.enabled && go.GetComponents<Text>().Length == 0 && ColourName(image.color) is string colour) {
					screen.Append(indent + go.name + " (colour): " + colour + "\n");
				}
			}
		}
		return screen.ToString().TrimEnd('\n');
	}

	/// <summary>The name the game's store gives a colour (e.g. a score pip's "orange"); null for white.</summary>
	static string ColourName(Color colour)
	{
		GameObject library = Engine.Objects().FirstOrDefault(go => go.name == "Main Library");
		TheLibrary store = library == null ? null : library.GetComponents<TheLibrary>().FirstOrDefault();
		// Color.white is stored as "blank", so plain white images are left out.
		if (store == null || colour.Equals(Color.white)) {
			return null;
		}
		// Colours must match exactly; with no match the default pair's Key is null, and nothing is
		// printed.
		return store.colors.FirstOrDefault(c => c.Value.Equals(colour)).Key;
	}

	/// <summary>
	/// Splits on spaces outside double quotes and drops the quotes, so click "Main Camera" gives
	/// two words; "" gives an empty word, and an unclosed quote runs to the end of the line.
	/// </summary>
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = null;
		bool quoted = false;
		foreach (char c in line.Trim()) {
			if (c == '"') {
				quoted = !quoted;
				word = word ?? new StringBuilder();
			}
			else if (c == ' ' && !quoted) {
				if (word != null) {
					words.Add(word.ToString());
				}
				word = null;
			}
			else {
				(word = word ?? new StringBuilder()).Append(c);
			}
		}
		if (word != null) {
			words.Add(word.ToString());
		}
		return words;
	}
}
