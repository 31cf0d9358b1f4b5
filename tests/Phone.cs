// Drives the example as a user would, in this process: each test is a new phone with its own saved data.
using System;
using System.IO;
using System.Linq;
using BelviMex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Phone
{
	protected Phone()
	{
		NewPhone();
		Application.systemLanguage = SystemLanguage.Japanese;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Host.Quitted = false;
		UnityEngine.Random.InitState(7);
		// A new start of the app: the game's statics begin as they were written.
		ControllerGame.BasicGravity = ControllerGame.BasicMove = ControllerGame.BasicFactor = 1;
	}

	protected static void NewPhone() => Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "rabbit-tests", Guid.NewGuid().ToString("N"));
	protected static string Start(params string[] options) => Capture(() => Program.Setup(options));

	protected static string Do(params string[] commands) => Capture(() =>
	{
		foreach (string command in commands) { Program.Execute(command); }
	});

	private static string Capture(Action action)
	{
		StringWriter output = new StringWriter();
		Host.Out = output;
		action();
		return output.ToString();
	}

	protected static GameObject Find(string name) => Host.Find(name);
	protected static bool Shown(string name) => Host.Find(name).activeInHierarchy;
	protected static string SpriteOf(GameObject o) => o.GetComponent<Image>().sprite?.name;
	protected static string SpriteOf(string name) => SpriteOf(Find(name));

	/// <summary>The digits a row shows, the highest first: "305", or "-----" for none.</summary>
	protected static string Digits(string row) =>
		string.Concat(Enumerable.Range(0, 5).Select(i => Find(row).transform.GetChild(4 - i).gameObject).Where(d => d.activeSelf).Select(SpriteOf));

	protected static ControllerGame Game => Host.Behaviours.OfType<ControllerGame>().Single();
	protected static Transform Player => Find("Player").transform;

	/// <summary>From the title to the PlayGame scene of that level, before the countdown.</summary>
	protected static string StartLevel(int level, params string[] options)
	{
		Start(options);
		return Do("tap OnClick_LEVEL" + level, "wait 2.1");
	}

	/// <summary>That level, past the countdown, with no items in the way.</summary>
	protected static void Play(int level, params string[] options)
	{
		StartLevel(level, options);
		foreach (ItemObject item in Host.Behaviours.OfType<ItemObject>()) { item.gameObject.SetActive(false); }
		Do("wait 4.6");
	}

	protected static System.Collections.Generic.List<ItemObject> Items =>
		Host.Behaviours.OfType<ItemObject>().Where(i => i.gameObject.activeInHierarchy).ToList();

	/// <summary>Puts an item of that kind just below the rabbit, so it is caught in the next frame.</summary>
	protected static string Catch(string item, float x = 0)
	{
		GameObject o = Host.Find(item + "(Clone)") ?? UnityEngine.Object.Instantiate(Host.Find(item));
		o.SetActive(true);
		o.transform.position = Player.position + new Vector3(x, -1.2f, 0);
		return Do("wait 0.05");
	}
}
