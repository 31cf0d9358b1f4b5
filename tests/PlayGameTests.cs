/*
 * Plays levels through the phone's commands and checks what the player sees at each step: the
 * start fade and countdown, falling and steering, item pooling and reuse, catches and their
 * effects, stage changes, landing and the result, restart and return, the two share buttons,
 * pause, and the back key. Each test starts from Phone's StartLevel or Play. It moves time with
 * wait and touches with drag, release and tap. It then reads positions, sprites, shown digits and
 * the lines the host prints, whose order matters in several asserts.
 */
using System;
using System.IO;
using System.Linq;
using BelviMex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayGameTests : Phone
{
	/// <summary>The rabbit is put just above the goal gate, then the result runs to its end.</summary>
	private static string Land()
	{
		Game.PlayerStatus.Y = 3;
		return Do("wait 7.7");
	}

	[Fact]
	public void G1_StartFadesInPlacesTheRabbitAndCountsDown()
	{
		StartLevel(2);
		// Level 2 starts the rabbit at y 1500. Level 3 starts it at 2000, as G7 shows.
		Assert.Equal(new Vector3(0, 1500, 0), Player.position);
		Assert.Equal(Game.SkyImage.fogcolor[2], Find("Sky").GetComponent<SpriteRenderer>().color);
		Assert.Equal(Find("Background").GetComponent<SpriteRenderer>().sprite.name.Replace("background", "result"), SpriteOf("ResultImage"));
		// Level 2 places 45 items; level 3 places 57, as G3 shows.
		Assert.Equal(45, Items.Count);
		Assert.InRange(Find("FadeStart").transform.GetChild(0).GetComponent<Image>().color.a, 0.8f, 0.99f);
		Assert.False(Shown("EventSystem"));
		// The 4.5 seconds must hold exactly three countdown sounds before the go sound.
		string output = Do("wait 4.5");
		Assert.Equal(3, output.Split("sound: countdown").Length - 1);
		// The bar size of 210 is for the default 1080 by 2340 screen. A 1080 by 1920 screen gets
		// 0.
		Assert.Contains("sound: go\nmusic: game\nbanner shown, bar size 210\n", output);
		Assert.Equal(224, Find("Count3").transform.position.x);
		Assert.True(Shown("EventSystem") && Shown("Go") && !Shown("FadeStart"));
	}

	[Fact]
	public void G2_TheRabbitFallsAndIsSteered()
	{
		Play(1);
		float y = Player.position.y;
		Do("wait 1");
		// One second of falling at level 1 with all factors at 1 covers 33.2 to 33.5.
		Assert.InRange(y - Player.position.y, 33.2f, 33.5f);
		Assert.InRange(Player.position.x, -0.6f, 0.6f);
		// The drag's sideways part pins x at 10, the edge, within two seconds. Its other part
		// moves the rabbit to between z -7 and -5.
		Do("drag 108 -54", "wait 2");
		Assert.Equal(10, Player.position.x);
		Assert.InRange(Player.position.z, -7, -5);
		Assert.Equal(Game.PlayerStatus.Y, Find("Progress").GetComponent<Slider>().value);
		Do("release", "wait 14");
		y = Player.position.y;
		// After 14 more seconds, y is inside the lowest 500 band.
		Assert.InRange(y, 1, 499);
		Assert.Equal(y / 500, Find("Sky").GetComponent<SpriteRenderer>().color.a, 3);
		Assert.Equal(1 + (500 - y) / 500, Find("Background").transform.localScale.x, 3);
		Assert.True(Find("Wind").GetComponent<Animator>().GetBool("Fade"));
		// Worked example for the camera: at x 10 and y 250, the sub camera is at 10 × 3 / 50 × (1
		// + 2 × 0.5) = 1.2. At that height the background scale is 1.5 and the sky alpha is 0.5.
		Assert.Equal(Player.position.x * 3 / 50 * (1 + 2 * (500 - y) / 500), Find("SubCamera").transform.position.x, 3);
	}

	[Fact]
	public void G3_ItemsArePlacedPooledAndReused()
	{
		StartLevel(3);
		Assert.Equal(57, Items.Count);
		Assert.All(Items, i => Assert.InRange(i.transform.position.y, 1500, 2000));
		GameObject crow = Find("Crow(Clone)");
		float x = crow.transform.position.x;
		Do("wait 4.6");
		// Once the countdown ends the crow moves, but it stays between -10 and 10.
		Assert.NotEqual(x, crow.transform.position.x);
		Assert.InRange(crow.transform.position.x, -10, 10);
		GameObject carrot = Find("Carrot(Clone)");
		// A carrot 11 above the rabbit has already been passed, so one frame later it must be
		// inactive.
		carrot.transform.position = Player.position + new Vector3(0, 11, 0);
		Do("wait 0.05");
		Assert.False(carrot.activeSelf);
		// Setting Y to 1499 crosses into the next band of 500. The passed carrot is then reused,
		// active again, and every active item lies between 1000 and 1500.
		Game.PlayerStatus.Y = 1499;
		Do("wait 0.05");
		Assert.True(carrot.activeSelf);
		Assert.InRange(carrot.transform.position.y, 1000, 1500);
		Assert.All(Items, i => Assert.InRange(i.transform.position.y, 1000, 1500));
	}

	[Fact]
	public void G4_CatchingItemsScoresAndStartsEffects()
	{
		Play(1);
		// A carrot is worth 100 and a gold carrot 1000.
		Assert.Contains("sound: item", Catch("Carrot"));
		Assert.Equal("100", Digits("UIGame_Score"));
		Catch("CarrotGold");
		Assert.Equal("1100", Digits("UIGame_Score"));
		// With the rabbit effect on, the next carrot is worth 200, taking 1100 to 1300.
		Catch("Rabbit");
		Catch("Carrot");
		Assert.Equal(("1300", true), (Digits("UIGame_Score"), Shown("RabbitEffect")));
		Catch("Balloon");
		Catch("Cloak");
		// The balloon sets gravity to 0.5 and the cloak sets steering to 2.
		Assert.Equal((0.5f, 2f), (ControllerGame.BasicGravity, ControllerGame.BasicMove));
		Do("wait 1");
		// After one second, the balloon icon's fill of 0.7 to 0.8 shows its timer running down.
		Assert.InRange(Find("BalloonEffect").GetComponent<Image>().fillAmount, 0.7f, 0.8f);
		Catch("Star");
		// The star takes the first thunder cloud: the shield sound plays, the star icon hides and
		// there is no miss. The second cloud then slows steering to 0.3 and sets the miss flag.
		Assert.Contains("sound: shield", Catch("CloudThunder"));
		Assert.False(Shown("StarEffect") || Game.SystemCtrl.flag_miss);
		Assert.Contains("sound: cloud", Catch("CloudThunder"));
		Assert.Equal((0.3f, true, true), (ControllerGame.BasicMove, Game.SystemCtrl.flag_miss, Shown("ThunderEffect")));
		// A crow on the left throws the rabbit right, to x 9.8 to 10, and clears the flag and both
		// spin bools within 1.1 seconds.
		Assert.Contains("sound: crow", Catch("Crow", -1));
		Assert.True(Game.PlayerStatus.flag);
		Do("wait 1.1");
		Assert.False(Game.PlayerStatus.flag || ControllerPlayer.animator.GetBool("SpinLeft") || ControllerPlayer.animator.GetBool("SpinRight"));
		Assert.InRange(Player.position.x, 9.8f, 10);
	}

	[Fact]
	public void G5_StagesFadeAndBringTheirItemsAndSky()
	{
		Play(1);
		// 14.3 seconds of falling reach y 500 to 520, where the stage fade-out has begun. After
		// 0.6 more seconds the fade is coming in, with the new sky colour and 38 items.
		Do("wait 14.3");
		Assert.InRange(Player.position.y, 500, 520);
		Assert.Equal(FadeStage.FADEOUT, FadeStage.controllerfade);
		Do("wait 0.6");
		Color sky = Find("Sky").GetComponent<SpriteRenderer>().color;
		Assert.Equal((FadeStage.FADEIN, 0.6f, 0.8f), (FadeStage.controllerfade, sky.r, sky.g));
		Assert.Equal(38, Items.Count);
		// Stage 0's carrots come in runs of three, each 5 below the last.
		foreach (var run in Items.Where(i => i.CompareTag("ItemCarrot")).GroupBy(i => (i.transform.position.x, i.transform.position.z)))
		{
			float top = run.Max(i => i.transform.position.y);
			// Order does not matter within a run; only the set of three heights is compared.
			Assert.Equal(new[] { top, top - 5, top - 10 }, run.Select(i => i.transform.position.y).OrderDescending());
		}
		Game.PlayerStatus.Y = 2;
		Do("wait 0.1");
		// Close to the ground, the sound's volume must be between 0.5 and 0.9 within 0.1 seconds.
		Assert.InRange(Find("SoundOBJ").GetComponent<AudioSource>().volume, 0.5f, 0.9f);
	}

	[Fact]
	public void G6_LandingShowsTheResultAndSavesTheBest()
	{
		Play(1);
		Catch("Carrot");
		Catch("CarrotGold");
		// Centres the rabbit over the gate, so X and Z are 0 when it lands.
		Game.PlayerStatus.X = Game.PlayerStatus.Z = 0;
		Do("wait 0.05");
		Game.PlayerStatus.Y = 3;
		// The goal-gate sound, the music stopping and the result sound must come in that order.
		string output = Do("wait 0.2");
		Assert.Contains("sound: goalgate\nmusic stops\nsound: result\n", output);
		Assert.True(Shown("UIResult") && !Shown("UIGame_Main") && !Shown("EventSystem"));
		Assert.Equal("level1", SpriteOf("ResultLevel"));
		output = Do("wait 7.5");
		Assert.Contains("music: ending", output);
		// The score is 1100 from the two carrots, and 1100 + 110 + 192 = 1402.
		Assert.Equal(("1100", "110", "192", "1402"), (Digits("Score"), Digits("Bonus"), Digits("Jackpot"), Digits("Total")));
		Assert.True(Shown("Buttons") && Shown("EventSystem"));
		// The result keeps a screenshot named result.png in the data folder, and 1402 is saved as
		// level 1's best.
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "result.png")));
		Assert.Equal(1402, PlayerPrefs.GetInt("easy", 0));
	}

	[Fact]
	public void G7_RestartAndReturnAfterTheFade()
	{
		Play(3);
		Land();
		// Restart hides the banner and starts the result fade. Taps during that fade are refused.
		Assert.Contains("banner hidden", Do("tap OnClick_RESTART"));
		Assert.True(Shown("FadeResult"));
		Assert.Contains("input blocked", Do("tap OnClick_RETURN_GM_TL"));
		// After 2.1 seconds PlayGame loads again at the same level, so level 3's start height of
		// 2000 shows up.
		Assert.Contains("scene: PlayGame", Do("wait 2.1"));
		Assert.Equal(2000, Player.position.y);
		Do("wait 4.6");
		Land();
		Do("tap OnClick_RETURN_GM_TL");
		Assert.Contains("scene: Title", Do("wait 2.1"));
	}

	[Fact]
	public void G8_ShareToLineInTheLanguagesText()
	{
		Play(2);
		string url = Do("tap OnClick_SHARELINE");
		Assert.StartsWith("open url: https://line.me/R/msg/text/?", url);
		// Spaces and other characters in the share text must be escaped without any '+'.
		Assert.DoesNotContain("+", url);
		Assert.Contains("すこぶる動くウサギのスカイダイブ\nLEVEL[ 2 ] | SCORE[ 0 ]\n", Uri.UnescapeDataString(url));
		// With Korean chosen, the shared text uses the English title.
		Play(2, "--language", "Korean");
		Assert.Contains("Overaction Sky diving Rabbit\nLEVEL[ 2 ]", Uri.UnescapeDataString(Do("tap OnClick_SHARELINE")));
	}

	[Fact]
	public void G9_ShareToTwitterSignsInThenTweets()
	{
		Play(1);
		// The first tap only signs in. The tweet, with the result picture's file path, comes on
		// the second tap.
		string first = Do("tap OnClick_SHARETWITTER");
		Assert.Contains("twitter: signed in", first);
		Assert.DoesNotContain("tweet:", first);
		string second = Do("tap OnClick_SHARETWITTER");
		Assert.Contains("tweet: すこぶる動くウサギのスカイダイブ / iOS:", second);
		Assert.Contains("#すこぶる動くウサギ image: file://" + Application.persistentDataPath + "/result.png", second);
		Assert.Contains("log: Tweet Success", second);
	}

	[Fact]
	public void G10_PauseHoldsTheRabbitAndTheTimersUntilATouch()
	{
		Play(1);
		Catch("Balloon");
		Do("pause");
		Assert.True(Shown("FadePause"));
		(float y, float balloon) = (Player.position.y, Game.TimeStatus.balloon);
		// While paused, neither the rabbit's height nor the balloon timer changes.
		Do("wait 1");
		Assert.Equal((y, balloon), (Player.position.y, Game.TimeStatus.balloon));
		// A touch ends the pause, after which both move on again.
		Do("drag 0 0", "release");
		Assert.False(Shown("FadePause"));
		Assert.True(Player.position.y < y && Game.TimeStatus.balloon < balloon);
	}

	[Fact]
	public void G11_BackKeyHoldsPlayUntilCancelOrQuits()
	{
		Play(1);
		// The back key opens the dialog and stops the fall until Cancel is tapped. A second back
		// followed by ok quits.
		Do("back");
		Assert.True(Shown("Dialog"));
		float y = Player.position.y;
		Do("wait 1");
		Assert.Equal(y, Player.position.y);
		Do("tap OnClick_ApplicationEnd_Cancel", "wait 0.1");
		Assert.False(Shown("Dialog"));
		Assert.True(Player.position.y < y);
		Do("back");
		Assert.Contains("quit", Do("tap OnClick_ApplicationEnd_ok"));
	}
}
