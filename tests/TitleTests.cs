/*
 * Drives the title screen and its pages from a fresh start: the saved best scores, the banner and
 * bars, the Korean images, level select and its fade, the About links, the How-to-play pages, the
 * quit dialog, and clearing saved data. Most tests run in this process through Phone's Start and
 * Do, reading sprites, digits and printed lines. The design-ratio test instead starts the built
 * program as a child process in an empty folder. It feeds that program commands on standard input
 * and reads its output.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class TitleTests : Phone
{
	[Fact]
	public void T1_OpenShowsBestScoresBannerAndBars()
	{
		PlayerPrefs.SetInt("easy", 305);
		PlayerPrefs.SetInt("hard", 123456);
		string output = Start();
		Assert.StartsWith("scene: Title\nmusic: title\n", output);
		Assert.Contains("banner shown, bar size 210", output);
		// UI_Main has two children beyond its nine, the bars the default 2340-tall screen needs.
		Assert.Equal(2, Find("UI_Main").transform.childCount - 9);
		Do("tap OnClick_LEVELSELECT");
		Assert.Equal("305", Digits("EASY"));
		Assert.Equal("-----", Digits("NORMAL"));
		// A best of 123456 shows as 99999 in the five digits. A level with no save shows "-----".
		Assert.Equal("99999", Digits("HARD"));
	}

	[Fact]
	public void T1_KoreanSwapsTheImages()
	{
		Start("--language", "Korean");
		Assert.Equal("title_ko", SpriteOf("TitleImage"));
		Assert.Equal("about_ko", SpriteOf("AboutImage"));
		Assert.Equal("ranking_ko", SpriteOf("RankingTitle"));
		Assert.Equal("howto1_ko", SpriteOf("HowtoImage"));
		Assert.Equal("dialog_quit_ko", SpriteOf(Find("Dialog_quit").transform.GetChild(0).gameObject));
		Assert.Equal("dialog_servererror_ko", SpriteOf(Find("Dialog_servererror").transform.GetChild(0).gameObject));
	}

	[Fact]
	public void T1_AScreenOfTheDesignRatioGetsNoBars()
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		// A run of its own, so the screen size it is given does not touch this process.
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add(typeof(Program).Assembly.Location);
		start.ArgumentList.Add("--screen");
		start.ArgumentList.Add("1080x1920");
		using Process example = Process.Start(start);
		example.StandardInput.WriteLine("show UI_Main");
		// Closing input ends the command stream, so the program exits and ReadToEnd returns.
		example.StandardInput.Close();
		string output = example.StandardOutput.ReadToEnd();
		Assert.Contains("banner shown, bar size 0", output);
		Assert.DoesNotContain("backpanel", output);
	}

	[Fact]
	public void T2_LevelSelectStartsTheGameAtThatLevel()
	{
		Start();
		Do("tap OnClick_LEVELSELECT");
		Assert.True(Shown("Level") && !Shown("Title"));
		Do("tap OnClick_RETURN_LS_TL");
		Assert.True(Shown("Title") && !Shown("Level"));
		string output = Do("tap OnClick_LEVEL2", "tap OnClick_LEVEL3");
		// After the LEVEL2 tap starts the fade, the LEVEL3 tap is blocked.
		Assert.Equal("sound: systemtap\nbanner hidden\ninput blocked: OnClick_LEVEL3\n", output);
		Assert.True(Shown("Fade"));
		// The scene must load between 1.9 and 2.1 seconds after the tap, at level 2.
		Assert.DoesNotContain("scene: PlayGame", Do("wait 1.9"));
		Assert.Contains("scene: PlayGame", Do("wait 0.2"));
		Assert.Equal(2, BelviMex.ControllerGame.gamelevel);
	}

	[Fact]
	public void T4_AboutOpensItsLinks()
	{
		Start();
		Do("tap OnClick_ABOUT");
		Assert.True(Shown("About") && !Shown("Title"));
		string output = Do("tap OnClick_adlink1", "tap OnClick_adlink2", "tap OnClick_adlink3", "tap OnClick_OFFICIALSITE", "tap OnClick_LINESTAMP");
		// Each of the five taps must open exactly one http address.
		Assert.Equal(5, output.Split("open url: http").Length - 1);
		Assert.Contains("open url: http://studio.example/Extremely-Rabbit/", output);
		Do("tap OnClick_RETURN_AT_TL");
		Assert.True(Shown("Title") && !Shown("About"));
	}

	[Fact]
	public void T5_HowToPlayPagesWrapBothWays()
	{
		Start();
		Do("tap OnClick_HOWTOPLAY");
		Assert.Equal("howto1", SpriteOf("HowtoImage"));
		string pages = "";
		foreach (string button in new[] { "NEXT", "NEXT", "NEXT", "PREV" })
		{
			Do("tap OnClick_" + button);
			pages += SpriteOf("HowtoImage") + " ";
		}
		// Three pages: Next wraps from 3 to 1, and Previous wraps from 1 to 3.
		Assert.Equal("howto2 howto3 howto1 howto3 ", pages);
		Do("tap OnClick_RETURN_HT_TL");
		Assert.True(Shown("Title") && !Shown("Howtoplay"));
	}

	[Fact]
	public void T6_BackKeyAsksBeforeQuitting()
	{
		Start();
		Do("back");
		Assert.True(Shown("Dialog_quit"));
		Do("tap OnClick_ApplicationEnd_Cancel");
		Assert.False(Shown("Dialog_quit"));
		Assert.False(Host.Quitted);
		Do("back");
		Assert.Contains("quit", Do("tap OnClick_ApplicationEnd_ok"));
		Assert.True(Host.Quitted);
	}

	[Fact]
	public void T7_DebugClearsSavedData()
	{
		PlayerPrefs.SetInt("easy", 500);
		PlayerPrefs.SetString("id", "7");
		Start();
		// After Debug, a new Start must show no saved best and must have no id.
		Do("tap OnClick_Debug");
		Start();
		Do("tap OnClick_LEVELSELECT");
		Assert.Equal("-----", Digits("EASY"));
		Assert.Equal("newplayer", PlayerPrefs.GetString("id", "newplayer"));
	}
}
