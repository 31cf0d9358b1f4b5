// The start: plays the engine player's part. Sets the host from the options, registers the scenes,
// loads Title and runs one typed command a line until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main(string[] args)
	{
		Setup(args);
		string line;
		while (!Host.Quitted && (line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
	}

	/// <summary>Options: --language NAME, --offline, --screen WxH.</summary>
	public static void Setup(params string[] args)
	{
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--language":
					Application.systemLanguage = Enum.Parse<SystemLanguage>(args[++i], true);
					break;
				case "--offline":
					Application.internetReachability = NetworkReachability.NotReachable;
					break;
				case "--screen":
					string[] size = args[++i].Split('x');
					Screen.width = int.Parse(size[0]);
					Screen.height = int.Parse(size[1]);
					break;
			}
		}
		Host.Register("Title", TitleScene.Build);
		Host.Register("PlayGame", PlayGameScene.Build);
		SceneManager.LoadScene("Title");
		Host.Frame();
	}

	/// <summary>tap OnClick_X, drag DX DY, release, wait S, back, pause, show [name].</summary>
	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) { return; }
		Vector3 centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		switch (words[0])
		{
			case "tap":
				Tap(words[1]);
				break;
			case "drag":
				Host.Touch(TouchPhase.Began, centre);
				Host.Frame();
				Host.Touch(TouchPhase.Moved, centre + new Vector3(Number(words[1]), Number(words[2]), 0));
				Host.Frame();
				break;
			case "release":
				Host.Touch(TouchPhase.Ended, Input.mousePosition);
				Host.Frame();
				break;
			case "wait":
				Host.Run(Number(words[1]));
				break;
			case "back":
				Host.Back();
				Host.Frame();
				break;
			case "pause":
				Host.Pause();
				break;
			case "show":
				GameObject shown = words.Length > 1 ? Host.Find(words[1]) : null;
				Host.Out.Write(words.Length > 1 && shown == null ? "no object " + words[1] + "\n" : Host.Dump(shown));
				break;
			default:
				Host.Log("unknown command: " + line);
				break;
		}
	}

	private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>A button press: only while the EventSystem is active.</summary>
	private static void Tap(string handler)
	{
		if (Host.Find("EventSystem")?.activeInHierarchy != true)
		{
			Host.Log("input blocked: " + handler);
			return;
		}
		MonoBehaviour behaviour = Host.Behaviours.FirstOrDefault(b => b.GetType().GetMethod(handler) != null);
		if (behaviour == null) { Host.Log("no button " + handler); }
		else { behaviour.GetType().GetMethod(handler).Invoke(behaviour, null); }
	}
}
