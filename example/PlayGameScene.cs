// The builder of the scene PlayGame: the objects and fields that ControllerGame, Progress,
// ControllerPlayer, ItemObject, the fades, the number scripts, ControllerSound,
// EnableCameraDepthInForward and AdMob look up, with inspector data that let every rule happen.
using System.Linq;
using BelviMex;
using UnityEngine;
using UnityEngine.UI;

public static class PlayGameScene
{
	/// <summary>
	/// ItemStatus[i] takes its name and sprite from items[i] and its tag from tags[i]. Both arrays
	/// keep the same order and hold the eight entries the loop below expects.
	/// </summary>
	private static readonly string[] items = { "Carrot", "CarrotGold", "Balloon", "Cloak", "Star", "CloudThunder", "Crow", "Rabbit" };
	private static readonly string[] tags = { "ItemCarrot", "ItemCarrotGold", "ItemBalloon", "ItemCloak", "ItemStar", "EnemyCloudThunder", "EnemyCrow", "ItemRabbit" };

	/// <summary>Items a stage, in the order of ItemStatus: thunder clouds on stage 2, crows on stage 3.</summary>
	private static readonly int[][] counts =
	{
		new[] { 30, 1, 2, 2, 2, 0, 0, 1 },
		new[] { 30, 1, 3, 3, 1, 0, 0, 2 },
		new[] { 30, 1, 1, 1, 1, 10, 0, 1 },
		new[] { 30, 1, 4, 4, 4, 0, 10, 4 },
	};

	public static void Build()
	{
		GameObject numbers = Make.Numbers();
		GameObject eventsystem = Make.Obj("EventSystem");
		GameObject sound = Make.Sound();
		// Inactive, so the templates under it are never active in the hierarchy. The game works
		// with their copies, named like Crow(Clone).
		GameObject prefabs = Make.Obj("Prefabs", null, false);
		GameObject main = Make.Canvas("UI_Main");
		ControllerGame game = main.AddComponent<ControllerGame>();
		main.AddComponent<Progress>();
		game.eventsystem = eventsystem;
		game.SoundOBJ = sound;
		game.AdMobOBJ = Make.Obj("AdMobOBJ", null, true, typeof(AdMob));
		game.UI_Main = main;
		game.UI_WINDOW = Make.Image("UI_WINDOW", prefabs, "black");

		game.ItemStatus = new ControllerGame.ITEMSTATUS[8];
		for (int i = 0; i < 8; i++)
		{
			GameObject item = Make.Obj(items[i], prefabs, true, typeof(SpriteRenderer), typeof(Collider), typeof(ItemObject));
			item.tag = tags[i];
			item.GetComponent<SpriteRenderer>().sprite = new Sprite(items[i].ToLower());
			item.GetComponent<Collider>().size = new Vector3(2, 2, 2);
			// Neutral defaults: effects last 5 seconds and every factor is 1, and the lines after
			// this set only what differs. The effect tests time thunder's 3 seconds against the
			// others' 5.
			game.ItemStatus[i] = new ControllerGame.ITEMSTATUS { ItemName = items[i], ITEM = item, time = 5, gravity = 1, move = 1, factor = 1 };
		}
		game.ItemStatus[ControllerGame.CARROT].score = 100;
		game.ItemStatus[ControllerGame.CARROTGOLD].score = 1000;
		game.ItemStatus[ControllerGame.BALLOON].gravity = 0.5f;
		game.ItemStatus[ControllerGame.CLOAK].move = 2;
		game.ItemStatus[ControllerGame.CLOUDTHUNDER].time = 3;
		game.ItemStatus[ControllerGame.CLOUDTHUNDER].move = 0.3f;
		game.ItemStatus[ControllerGame.CROW].gravity = 0.8f;
		game.ItemStatus[ControllerGame.CROW].move = 0;
		game.ItemStatus[ControllerGame.RABBIT].factor = 2;
		// Stage k spans heights 500k to 500(k + 1), with mid halfway. Stage 2, for example, has
		// min 1000, mid 1250 and max 1500.
		game.StageInfo = Enumerable.Range(0, 4).Select(k => new ControllerGame.STAGEINFO
		{
			StageName = "Stage" + k, item = counts[k], min = 500 * k, mid = 500 * k + 250, max = 500 * (k + 1),
		}).ToArray();

		game.SubCamera = Make.Obj("SubCamera", null, true, typeof(EnableCameraDepthInForward));
		game.SkyImage = new ControllerGame.SKYGROUND
		{
			OBJ = Make.Obj("Sky", null, true, typeof(SpriteRenderer)),
			fogcolor = new[] { new Color(0.6f, 0.8f, 1), new Color(0.4f, 0.6f, 0.9f), new Color(0.3f, 0.3f, 0.5f), new Color(0.1f, 0.1f, 0.3f) },
		};
		game.BackImage = new ControllerGame.BACKGROUND { OBJ = Make.Obj("Background", null, true, typeof(SpriteRenderer)), Image = Make.Sprites("background", 3) };

		game.Player = Make.Obj("Player", null, true, typeof(Animator), typeof(Collider), typeof(ControllerPlayer));
		// Needs StageInfo set first: the rabbit starts at the top of its level's stage, 1500 for
		// level 2.
		game.Player.transform.position = new Vector3(0, game.StageInfo[ControllerGame.gamelevel].max, 0);
		// The order counts, because Wind must stay the sixth child for the lookup by index to
		// reach it.
		foreach (string part in new[] { "Body", "Parachute", "CrowHit", "Ears", "Legs", "Wind", "CatchEffect" })
		{
			Make.Obj(part, game.Player);
		}
		game.Player.transform.GetChild(5).gameObject.AddComponent<Animator>();
		ControllerPlayer player = game.Player.GetComponent<ControllerPlayer>();
		player.MainUI = main;
		player.SoundOBJ = sound;
		GameObject gate = Make.Obj("GoalGate", null, true, typeof(Collider));
		gate.tag = "GoalGate";
		gate.GetComponent<Collider>().size = new Vector3(40, 2, 40);

		game.UIGame_Main = Make.Obj("UIGame_Main", main, true, typeof(RectTransform));
		game.UIGame_Score = Make.Digits("UIGame_Score", game.UIGame_Main);
		NumberScore score = game.UIGame_Score.AddComponent<NumberScore>();
		score.OBJ_number = numbers;
		score.OBJ_score = Enumerable.Range(0, 5).Select(i => game.UIGame_Score.transform.GetChild(i).gameObject).ToArray();
		GameObject progress = Make.Obj("Progress", game.UIGame_Main, true, typeof(RectTransform), typeof(Slider));
		main.GetComponent<Progress>().scaleobj = progress;
		// Hidden until an effect runs, and in an order unlike items. The tests find them by names
		// such as ThunderEffect.
		game.ItemEffect = new[] { "Balloon", "Cloak", "Thunder", "Star", "Rabbit" }.Select(e => new ControllerGame.ITEMEFFECT
		{
			EffectName = e, ITEM = Make.Image(e + "Effect", game.UIGame_Main, e.ToLower() + "bar", false),
		}).ToArray();
		game.CountImage.OBJ = new[] { "Count1", "Count2", "Count3", "CountBase" }.Select(c => Make.Image(c, game.UIGame_Main, c.ToLower())).ToArray();
		// Count1 to Count3 start off screen at x -1000 for the countdown to bring in, while
		// CountBase stays where it was made.
		foreach (GameObject count in game.CountImage.OBJ.Take(3))
		{
			count.transform.position = new Vector3(-1000, 1500, 0);
		}
		game.CountImage.GO = Make.Image("Go", game.UIGame_Main, "go", false);

		GameObject result = Make.Obj("UIResult", main, false, typeof(RectTransform));
		Make.Image("ResultImage", result, "result1");
		game.UIResult = new ControllerGame.UIRESULT
		{
			Main = result,
			Text = Make.Image("ResultText", result, "resulttext"),
			Score = Make.Digits("Score", result, false),
			Bonus = Make.Digits("Bonus", result, false),
			Jackpot = Make.Digits("Jackpot", result, false),
			Total = Make.Digits("Total", result, false),
			Image = Make.Sprites("result", 3),
		};
		// Starts at y 3000, above the 2340-high screen.
		game.UIResult.Text.transform.position = new Vector3(540, 3000, 0);
		NumberResult numberResult = result.AddComponent<NumberResult>();
		numberResult.OBJ_number = numbers;
		numberResult.ResultObject = new NumberResult.RESULT
		{
			SCORE = game.UIResult.Score, BONUS = game.UIResult.Bonus, JACKPOT = game.UIResult.Jackpot, TOTALSCORE = game.UIResult.Total,
			BUTTON = Make.Obj("Buttons", result, false),
		};
		// No sprite yet; it later gets one of the three level sprites, level1 at level 1.
		numberResult.LEVEL = Make.Image("ResultLevel", result, null);
		numberResult.level = Make.Sprites("level", 3);

		game.FadeStageOBJ = Make.Fade<FadeStage>("FadeStage", main, true);
		game.FadeStartOBJ = Make.Fade<FadePlayGameIn>("FadeStart", main, true);
		game.FadeResultOBJ = Make.Fade<FadeResult>("FadeResult", main, false);
		game.FadePauseOBJ = Make.Obj("FadePause", main, false);
		Make.Image("PauseImage", Make.Obj("PausePanel", game.FadePauseOBJ), "pause");
		game.UI_Dialog = Make.Obj("Dialog", main, false);
		Make.Image("DialogBack", game.UI_Dialog, "black");
		Make.Image("DialogImage", Make.Obj("DialogWindow", game.UI_Dialog), "dialog");

		// Index 0 is Japanese with the plain sprite names, and index 1 is Korean with _ko
		// appended.
		game.language = new[] { "", "_ko" }.Select(suffix => new ControllerGame.languageStatus
		{
			languagename = suffix == "" ? "Japanese" : "Korean",
			dialogimage = new Sprite("dialog" + suffix),
			pauseimage = new Sprite("pause" + suffix),
			countbaseimage = new Sprite("countbase" + suffix),
		}).ToArray();
	}
}
