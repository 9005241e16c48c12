// Stand-in for the game's server: answers the game's protocols on loopback over HTTP, with state in a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GameServerStub
{
	public const string DefaultURL = "http://127.0.0.1:18080/";

	private class State
	{
		public Dictionary<string, string> NickNames = new Dictionary<string, string>();
		public Dictionary<string, int> BestScores = new Dictionary<string, int>();
		public Dictionary<string, JArray> ItemLists = new Dictionary<string, JArray>();
	}

	private HttpListener listener;
	private string latestVersion, minimumVersion, stateFile;
	private State state;

	public static GameServerStub Start(string url, string latestVersion, string minimumVersion, string stateFile)
	{
		var server = new GameServerStub() { latestVersion = latestVersion, minimumVersion = minimumVersion, stateFile = stateFile };
		server.state = File.Exists(stateFile) ? JsonConvert.DeserializeObject<State>(File.ReadAllText(stateFile)) : new State();
		server.listener = new HttpListener();
		server.listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
		server.listener.Start();
		new Thread(server.Listen) { IsBackground = true, Name = "GameServerStub" }.Start();
		return server;
	}

	// Starts on the default address unless GAME_SERVER_URL points elsewhere (then null).
	public static GameServerStub StartFromSettings(string stateFile)
	{
		string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		if (!string.IsNullOrEmpty(url) && url.TrimEnd('/') != DefaultURL.TrimEnd('/'))
		{
			return null;
		}
		return Start(DefaultURL, UnityEngine.EngineHost.Setting("GAME_SERVER_LATEST_VERSION", UnityEngine.Application.version), UnityEngine.EngineHost.Setting("GAME_SERVER_MIN_VERSION", "1.0.0"), stateFile);
	}

	public void Stop()
	{
		listener.Close();
	}

	private void Listen()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}

			int status = 400;
			object answer = null;
			try
			{
				string path = context.Request.Url.AbsolutePath.Trim('/');
				if (path == "" && context.Request.HttpMethod == "GET")
				{
					status = 200;
				}
				else if (context.Request.HttpMethod == "POST")
				{
					using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
					{
						status = Answer(path, JObject.Parse(reader.ReadToEnd()), out answer);
					}
				}
			}
			catch (Exception)
			{
				status = 400;
			}

			byte[] body = Encoding.UTF8.GetBytes(answer == null ? (status == 200 ? "OK" : "{}") : JsonConvert.SerializeObject(answer));
			try
			{
				context.Response.StatusCode = status;
				context.Response.ContentType = answer == null && status == 200 ? "text/plain" : "application/json";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
			catch (Exception)
			{
				// Stopped while answering.
			}
		}
	}

	private int Answer(string protocol, JObject req, out object answer)
	{
		string device = (string)req["DeviceID"];
		answer = null;
		if (string.IsNullOrEmpty(device))
		{
			return 400;
		}

		switch (protocol)
		{
			case "VersionCheck":
				string version = (string)req["AppVersion"] ?? "0";
				bool forced = CompareVersion(version, minimumVersion) < 0;
				bool update = forced || CompareVersion(version, latestVersion) < 0;
				answer = new { IsUpdate = update, UpdateType = forced ? 2 : (update ? 1 : 0), AppVersion = latestVersion };
				return 200;
			case "RegistNickName":
				string name = (string)req["NickName"];
				if (string.IsNullOrEmpty(name))
				{
					return 400;
				}
				if (state.NickNames.Any(e => e.Value == name && e.Key != device))
				{
					return 409;
				}
				state.NickNames[device] = name;
				answer = new { NickName = name };
				break;
			case "UpdateRank":
				int best = Math.Max((int)req["Score"], state.BestScores.TryGetValue(device, out int old) ? old : 0);
				state.BestScores[device] = best;
				answer = new { BestScore = best, Rank = state.BestScores.Values.Count(s => s > best) + 1 };
				break;
			case "UpdateItem":
				state.ItemLists[device] = (JArray)req["ItemList"] ?? new JArray();
				answer = new { };
				break;
			default:
				return 404;
		}

		string dir = Path.GetDirectoryName(Path.GetFullPath(stateFile));
		Directory.CreateDirectory(dir);
		File.WriteAllText(stateFile, JsonConvert.SerializeObject(state, Formatting.Indented));
		return 200;
	}

	// Compares dotted versions part by part as numbers; missing parts count as 0.
	private static int CompareVersion(string a, string b)
	{
		string[] pa = a.Split('.'), pb = b.Split('.');
		for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
		{
			int x = i < pa.Length && int.TryParse(pa[i], out int px) ? px : 0;
			int y = i < pb.Length && int.TryParse(pb[i], out int py) ? py : 0;
			if (x != y)
			{
				return x < y ? -1 : 1;
			}
		}
		return 0;
	}
}
