// The typed commands of the start: each line is run as the engine would run a frame, a button,
// an input field or a touch.
using System;
using System.Collections.Generic;
using System.Reflection;
using HedgehogTeam.EasyTouch;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			switch (words[0])
			{
				case "frames": Frames(int.Parse(words[1])); break;
				case "click": Click(words[1], words[2], words.Length > 3 ? words[3] : null); break;
				case "type": Find(words[1]).GetComponent<InputField>().text = line.Trim().Split(new[] { ' ' }, 3)[2]; break;
				case "touch":
					if (words[1] == "down") EasyTouch.RaiseTouchDown(Find(words[2]));
					else EasyTouch.RaiseTouchUp(Find(words[2]));
					break;
				case "key": EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); EngineHost.Frame(); break;
				case "screen": Console.Write(Screen()); break;
				default: Console.WriteLine("Unknown command: " + words[0]); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("Can't do '" + line.Trim() + "': " + (e.InnerException ?? e).Message);
		}
	}

	/// <summary>Runs frames of 1/60 s, giving the game server a moment to answer between them.</summary>
	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			EngineHost.Frame();
			System.Threading.Thread.Sleep(1);
		}
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object " + name);
		return go;
	}

	/// <summary>Calls a method on a component of the object, as a button's click or an input event would.</summary>
	public static void Click(string name, string method, string arg = null)
	{
		foreach (MonoBehaviour c in Find(name).GetComponents<MonoBehaviour>())
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (m.Name != method || ps.Length != (arg == null ? 0 : 1)) continue;
				m.Invoke(c, arg == null ? null : new[] { Convert.ChangeType(arg, ps[0].ParameterType) });
				return;
			}
		throw new ArgumentException(name + " has no " + method);
	}

	/// <summary>What the screen shows: the active texts and input fields, and the active panels that Main, GamePlay and the version check hold.</summary>
	public static string Screen()
	{
		List<string> lines = new List<string>();
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) lines.Add(t.name + ": " + t.text);
		foreach (TextMeshPro t in UnityEngine.Object.FindObjectsOfType<TextMeshPro>()) lines.Add(t.name + ": " + t.text);
		foreach (TextMeshProUGUI t in UnityEngine.Object.FindObjectsOfType<TextMeshProUGUI>()) lines.Add(t.name + ": " + t.text);
		foreach (InputField t in UnityEngine.Object.FindObjectsOfType<InputField>()) lines.Add(t.name + " (input): " + t.text);
		List<string> panels = new List<string>();
		foreach (Component holder in new Component[] { Main.Instance, GamePlay.Instance, UnityEngine.Object.FindObjectOfType<MiniGame.GameVersionChecker>() })
		{
			if (holder == null) continue;
			foreach (FieldInfo f in holder.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				UnityEngine.Object value = f.GetValue(holder) as UnityEngine.Object;
				GameObject go = value is Component ? ((Component)value).gameObject : value as GameObject;
				if (go != null && go.activeInHierarchy && !panels.Contains(go.name)) panels.Add(go.name);
			}
		}
		lines.Add("panels: " + string.Join(", ", panels));
		return string.Join(Environment.NewLine, lines) + Environment.NewLine;
	}
}
