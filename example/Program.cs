// The start: plays Unity's part. It starts the game server stand-in (unless GAME_SERVER_URL points
// elsewhere), registers the scenes, loads Title and runs frames, then takes commands from stdin.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main()
	{
		GameServerStub server = GameServerStub.StartFromSettings(Path.Combine(EngineHost.DataPath, "gameserver.json"));
		Scenes.Register();
		SceneManager.LoadScene("Title");
		Commands.Frames(120);
		Console.WriteLine("Ready. Commands: frames N | click NAME METHOD [ARG] | type NAME TEXT | touch down|up NAME | key K | screen");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Commands.Execute(line);
		}
		if (server != null) server.Stop();
	}
}
