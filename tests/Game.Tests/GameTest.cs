using System;
using System.Collections.Generic;
using System.IO;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets the server stand-in in-process on a free loopback port with its own copy of
/// the data, a fresh engine and save folder, and the host started at Titlescreen.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly GameServer server;
	readonly string saveFolder = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		server = new GameServer(Path.Combine(AppContext.BaseDirectory, "gamedata.json"));
		Environment.SetEnvironmentVariable("WWW_BASE_URL", "http://127.0.0.1:" + server.Start(0));
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", saveFolder);
		Directory.CreateDirectory(saveFolder);
		Restart();
	}

	/// <summary>Starts the game anew at Titlescreen, as a new start of the host would.</summary>
	protected static void Restart()
	{
		Engine.Reset();
		Program.Start();
		Engine.Run(1f);
	}

	public void Dispose()
	{
		server.Stop();
		Engine.Reset();
		Directory.Delete(saveFolder, true);
	}

	/// <summary>Runs a host command; returns the screen after it.</summary>
	protected static string Do(string line)
	{
		return Program.Run(line);
	}

	/// <summary>Logs in from the title screen and waits for the scene that the account leads to.</summary>
	protected static string LogIn(string email, string password)
	{
		Do("type Email " + email);
		Do("type Password " + password);
		Do("call Login LoginButton");
		return Do("wait 3");
	}

	/// <summary>Logs in and opens a screen by the main menu's method of that name; returns the screen.</summary>
	protected static string LogInAndOpen(string menu, string email, string password)
	{
		LogIn(email, password);
		return Do("call MainMenu " + menu);
	}

	/// <summary>The store on "Main Library".</summary>
	protected static TheLibrary Library => GameObject.Find("Main Library").GetComponent<TheLibrary>();

	protected static string SceneName => SceneManager.GetActiveScene().name;

	/// <summary>The score pips a player has coloured on the screen: orange for player 1, blue for player 2.</summary>
	protected static int Pips(string screen, int player)
	{
		return System.Text.RegularExpressions.Regex.Matches(screen, "p" + player + @"score\d+ \(colour\): " + (player == 1 ? "orange" : "blue")).Count;
	}

	protected static bool Interactable(string name) => GameObject.Find(name).GetComponent<Button>().interactable;

	/// <summary>Posts to the server stand-in as a client would: the path and its form fields as name, value pairs.</summary>
	protected string Post(string path, params string[] fields)
	{
		var form = new Dictionary<string, string>();
		for (int i = 0; i + 1 < fields.Length; i += 2) {
			form[fields[i]] = fields[i + 1];
		}
		return server.Handle(path, form);
	}

	protected GameServerStandIn.Player Account(string email)
	{
		return server.State.ByEmail(email);
	}
}
