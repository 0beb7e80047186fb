using System;
using System.IO;
using GameServerStandIn;
using UnityEngine;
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

	protected GameServerStandIn.Player Account(string email)
	{
		return server.State.ByEmail(email);
	}
}
