using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using DefineType;
using UnityEngine;

/// <summary>
/// Sends the game server protocols: each request is POSTed as JSON to ServerURL + protocol name and
/// the answer is handed to the callback on the main thread. HTTP 200 is Success (the body is the
/// answer's JSON), 409 is AlreadyUser, anything else or no answer is Fail.
/// </summary>
public class NetworkManager : Singleton<NetworkManager>
{
	public bool IsViewLoading;

	public string ServerURL = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL")) ? "http://127.0.0.1:18080/" : Environment.GetEnvironmentVariable("GAME_SERVER_URL");

	private static readonly HttpClient client = new HttpClient() { Timeout = TimeSpan.FromSeconds(10) };

	protected NetworkManager(){}

	public void Request(string protocol, object req, Action<ResponseCode, string> callback)
	{
		StartCoroutine(Request_Coroutine(protocol, JsonFx.Json.JsonWriter.Serialize(req), callback));
	}

	IEnumerator Request_Coroutine(string protocol, string reqJson, Action<ResponseCode, string> callback)
	{
		Task<HttpResponseMessage> post = client.PostAsync(ServerURL.TrimEnd('/') + "/" + protocol, new StringContent(reqJson, Encoding.UTF8, "application/json"));
		// The answer is handed on from the next frame at the soonest, as a web request's is.
		do
		{
			yield return null;
		}
		while (!post.IsCompleted);

		ResponseCode rCode = ResponseCode.Fail;
		string rDataStr = null;
		if (post.Status != TaskStatus.RanToCompletion)
		{
			Debug.Log("NetworkManager: " + protocol + " could not reach " + ServerURL + ": " + (post.Exception != null ? post.Exception.GetBaseException().Message : "timed out"));
		}
		else
		{
			Task<string> read = post.Result.Content.ReadAsStringAsync();
			while (!read.IsCompleted)
			{
				yield return null;
			}

			int status = (int)post.Result.StatusCode;
			if (read.Status == TaskStatus.RanToCompletion && (status == 200 || status == 409))
			{
				rCode = status == 200 ? ResponseCode.Success : ResponseCode.AlreadyUser;
				rDataStr = read.Result;
			}
			else
			{
				Debug.Log("NetworkManager: " + protocol + " answered HTTP " + status);
			}
		}

		Debug.Log("NetworkManager: " + protocol + " -> " + rCode);
		if (callback != null)
		{
			callback(rCode, rDataStr);
		}
	}
}
