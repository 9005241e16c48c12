// Runs the game as the start does: a fresh data folder and game server stand-in for each test, the
// scenes the example builds, frames and the example's commands.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "sugarcup-tests", Guid.NewGuid().ToString("N"));
	protected GameServerStub Server;
	protected string ServerUrl;

	protected GameTest()
	{
		// The frames block a pool thread; without spare ones a local request can wait ~1 s for one.
		System.Threading.ThreadPool.SetMinThreads(16, 16);
		EngineHost.Reset();
		EngineHost.DataPath = DataDir;
		StartServer("1.0.0", "1.0.0");
	}

	protected void StartServer(string latest, string minimum)
	{
		if (Server != null) Server.Stop();
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		ServerUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", ServerUrl);
		Server = GameServerStub.Start(ServerUrl, latest, minimum, Path.Combine(DataDir, "server.json"));
	}

	/// <summary>Starts from Title, as Unity does, and runs until the main menu is set up.</summary>
	protected void StartGame()
	{
		Scenes.Register();
		SceneManager.LoadScene("Title");
		Assert.True(RunUntil(() => Main.Instance != null && GamePlay.Instance.gameBalanceManager.Balance != null));
		Frames(30);
	}

	/// <summary>Closes the program (everything but the data folder and the server) and starts it again.</summary>
	protected void Restart()
	{
		EngineHost.Reset();
		EngineHost.DataPath = DataDir;
		StartGame();
	}

	protected static void Frames(int count) { Commands.Frames(count); }

	protected static bool RunUntil(Func<bool> done, int maxFrames = 1200)
	{
		for (int i = 0; i < maxFrames && !done(); i++) Frames(1);
		return done();
	}

	protected static void Click(string name, string method, string arg = null) { Commands.Click(name, method, arg); }

	protected static string Screen() { return Commands.Screen(); }

	public virtual void Dispose()
	{
		Exception[] errors = EngineHost.Errors.ToArray();
		EngineHost.Reset();
		Server.Stop();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
		Assert.Empty(errors);
	}
}
