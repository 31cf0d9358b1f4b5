/*
 * Runs one play session of a falling-player game as a phase machine kept in the static flag_scene:
 * Start sets COUNTDOWN, and Update sends each frame to the method for the current phase. During
 * play, drag input moves the player in X/Z, and Y drops at DefaultSpeed times BasicGravity. Each
 * time Y passes a stage's min, stagelevel steps down and Itemcreate spawns that stage's items.
 * Once stagelevel is below zero and Y reaches zero, the result phase rolls the score figures,
 * takes a screenshot for sharing and stores a per-level best score in PlayerPrefs. The static
 * fields are shared state: gamelevel must be set before the scene starts, and
 * objx/objy/objz/itemid are written just before each pool Create call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using TwitterKit.Unity;

namespace BelviMex
{
	public class ControllerGame : MonoBehaviour
	{

		public GameObject Player;
		public GameObject SoundOBJ;
		public GameObject AdMobOBJ;
		public GameObject eventsystem;
		public GameObject SubCamera;
		public GameObject FadeStartOBJ;
		public GameObject FadeResultOBJ;
		public GameObject FadeStageOBJ;
		public GameObject FadePauseOBJ;
		public GameObject UI_Main;
		public GameObject UIGame_Main;
		public GameObject UIGame_Score;
		public UIRESULT UIResult;
		public GameObject UI_Dialog;
		public GameObject UI_WINDOW;
		private ControllerSound ClassSound;
		private ControllerPlayer ClassPlayer;
		private NumberScore ClassScore;
		private NumberResult ClassResult;
		private AdMob ClassAdmob;

		public Color[] fogcolor;

		/// <summary>
		/// Starting stage index into StageInfo and a multiplier for bonus and jackpot; Scoresave
		/// maps only 1, 2 and 3 to score keys.
		/// </summary>
		public static int gamelevel;
		/// <summary>
		/// Spawn position and type for the next pooled item; Itemcreate sets all four immediately
		/// before each ItemObjectPool Create call.
		/// </summary>
		public static float objx;
		public static float objy;
		public static float objz;
		public static int itemid;
		/// <summary>
		/// Copy of PlayerStatus.Y, refreshed in Start and on every PlayerMove, so other components
		/// can read the height without this instance.
		/// </summary>
		public static float playerY;

		/// <summary>
		/// Holds one of the phase constants below; Update compares it on each frame.
		/// </summary>
		public static int flag_scene;
		public static readonly int FADEIN = 0;
		public static readonly int COUNTDOWN = 1;
		public static readonly int PLAYGAME = 2;
		public static readonly int RESULT = 3;
		public static readonly int END = 4;

		/// <summary>
		/// Effect multipliers: BasicGravity scales the fall speed, and BasicMove scales how far a
		/// drag moves the player. ItemController puts them back to 1, or to another active item's
		/// value, when a timer runs out.
		/// </summary>
		public static float BasicGravity = 1;
		public static float BasicMove = 1;
		public static float BasicFactor = 1;
		/// <summary>
		/// Fall speed in world units per second at gravity 1; for example, falling from Y=500 to 0
		/// takes about 500 / 33.33 ≈ 15 s.
		/// </summary>
		private static readonly float DefaultSpeed = 33.33f * 1;

		/// <summary>
		/// The screen size is read once, when the class is initialised; SP_SCALER is the screen's
		/// height-to-width ratio.
		/// </summary>
		private static readonly float SP_HEIGHT = Screen.height;
		private static readonly float SP_WIDTH = Screen.width;
		private static readonly float SP_SCALER = SP_HEIGHT / SP_WIDTH;
		/// <summary>
		/// Reference UI layout of 1080×1920 portrait, so UI_SCALER is about 1.778; comparing it
		/// with SP_SCALER tells whether the screen is wider or narrower than the layout.
		/// </summary>
		private static readonly float UI_HEIGHT = 1920;
		private static readonly float UI_WIDTH = 1080;
		private static readonly float UI_SCALER = UI_HEIGHT / UI_WIDTH;
		private string _AccessToken;
		private string _Secret;

		/// <summary>
		/// Width of each black bar in UI units, set by Black_Bar and passed to the banner call when
		/// play begins.
		/// </summary>
		public static float BB_SIZE;
		public static float BB_HEIGHT = SP_HEIGHT;
		private GameObject backobj;
		private RectTransform rt;
		public static float UI_SCALE;
		public static Vector2 UISIZE;

		/// <summary>
		/// Item type ids; each one indexes ItemStatus, a StageInfo item count and an object-pool
		/// slot, so all three must keep this order.
		/// </summary>
		public static readonly int CARROT = 0;
		public static readonly int CARROTGOLD = 1;
		public static readonly int BALLOON = 2;
		public static readonly int CLOAK = 3;
		public static readonly int STAR = 4;
		public static readonly int CLOUDTHUNDER = 5;
		public static readonly int CROW = 6;
		public static readonly int RABBIT = 7;

		public ITEMSTATUS[] ItemStatus;
		public STAGEINFO[] StageInfo;
		public COUNTIMAGE CountImage;
		public ITEMEFFECT[] ItemEffect;
		public BACKGROUND BackImage;
		public SKYGROUND SkyImage;
		public TIMESTATUS TimeStatus;
		public PLAYERSTATUS PlayerStatus;
		public TOUCHSTATUS TouchStatus;
		public SYSTEM SystemCtrl;
		public GAMESCORE GameScore;
		public languageStatus[] language;

		readonly static int JAPANESE = 0;
		readonly static int KOREAN = 1;
		private int LANGUAGE;
		/// <summary>
		/// SceneCD_time counts down from 3.5 through the countdown and on into play; SceneCD_count
		/// is the next whole second the countdown expects to reach.
		/// </summary>
		private float SceneCD_time = 3.5f;
		private int SceneCD_count = 3;
		/// <summary>
		/// Seconds left in the result roll; the values below 0 are used for the screenshot window
		/// and the final step.
		/// </summary>
		private float SceneR_time = 5.0f;
		private SpriteRenderer sprite;

		/// <summary>
		/// Flat list of item types for the current stage; the sum of one stage's item counts must
		/// not exceed 100.
		/// </summary>
		private readonly int[] itemtype = new int[100];
		/// <summary>
		/// Entries 0–2 are screen x targets for the countdown images, and entry 3 is the y target
		/// for the result text.
		/// </summary>
		private int[] slide_value = new int[4];
		public ITEMCTRL[] ItemCtrl;

		private void Awake()
		{
			// Registers the eight item prefabs with their pool slots and empties each slot in
			// Awake, before Start's first Itemcreate; ItemStatus needs at least eight entries.
			for (int i = 0; i < 8; i++)
			{
				ItemObjectPool<ItemObject>.SetObjectitem(ItemStatus[i].ITEM, i);
				ItemObjectPool<ItemObject>.PoolClear(i);
			}
		}

		void Start()
		{
			//ゲームプレイや画面フェードでGCを回さなくするための処置
			GC.Collect();
			// vSync is turned off so that the 60 fps targetFrameRate takes effect.
			QualitySettings.vSyncCount = 0;
			Application.targetFrameRate = 60;

			// Only Korean swaps the dialog, pause and countdown sprites; every other system
			// language keeps the scene's sprites and uses the JAPANESE index.
			if (Application.systemLanguage == SystemLanguage.Korean)
			{
				LANGUAGE = KOREAN;
				UI_Dialog.transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().sprite = language[LANGUAGE].dialogimage;
				FadePauseOBJ.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = language[LANGUAGE].pauseimage;
				CountImage.OBJ[3].GetComponent<Image>().sprite = language[LANGUAGE].countbaseimage;
			}
			else { LANGUAGE = JAPANESE; }

			ClassSound = SoundOBJ.GetComponent<ControllerSound>();
			ClassPlayer = Player.GetComponent<ControllerPlayer>();
			ClassScore = UIGame_Score.GetComponent<NumberScore>();
			ClassResult = UIResult.Main.GetComponent<NumberResult>();
			ClassAdmob = AdMobOBJ.GetComponent<AdMob>();

			// Caches the fill Image of the first five effect indicators; ItemTimer uses indices 0,
			// 1, 2 and 4.
			for (int i = 0; i < 5; i++)
			{
				ItemEffect[i].TimeScale = ItemEffect[i].ITEM.GetComponent<Image>();
			}
			flag_scene = COUNTDOWN;
			SystemCtrl.stagelevel = gamelevel;

			// The player starts at the top of the chosen stage, and Stage_change walks stagelevel
			// down from there.
			PlayerStatus.Y = StageInfo[gamelevel].max;
			PlayerStatus.Z = 0;
			playerY = PlayerStatus.Y;

			SystemCtrl.flag_miss = false;
			// Input stays off until the countdown ends; PlayerMove also follows X/Z input only
			// while this object is active.
			eventsystem.SetActive(false);

			GameScore.score = 0;
			GameScore.bonus = 0;
			GameScore.jackpot = 0;
			GameScore.total = 0;

			SkyImage.OBJ.GetComponent<SpriteRenderer>().color = SkyImage.fogcolor[SystemCtrl.stagelevel];
			// The integer Range excludes its upper bound, so random is 0, 1 or 2. The same index
			// picks the background and the result image, so both arrays need at least three
			// entries.
			int random = UnityEngine.Random.Range(0, 3);


			BackImage.OBJ.GetComponent<SpriteRenderer>().sprite = BackImage.Image[(random)];
			UIResult.Main.transform.GetChild(0).GetComponent<Image>().sprite = UIResult.Image[random];
			Itemcreate();
			ClassSound.Game();
			// Black_Bar sets BB_SIZE here, before the countdown passes it to the banner.
			Black_Bar();
			slide_ctrl();

			GC.Collect();
		}

		void Update()
		{
			// These are separate ifs, not an else-if chain, so when one phase method switches
			// flag_scene, the next phase's method also runs in the same frame. ApplicationEnd runs
			// in every phase.
			if (flag_scene == COUNTDOWN) { Scene_Countdown(); }
			if (flag_scene == PLAYGAME) { Scene_Playgame(); }
			if (flag_scene == RESULT) { Scene_Result(); }
			if (flag_scene == END) { Scene_End(); }
			ApplicationEnd();
		}

		private void slide_ctrl()
		{
			// The layout scales by height when the screen is wider than 9:16 and by width
			// otherwise. For a 1080×1920 screen the factor is 1, giving 540, 754, 224 and 1725.
			if (UI_SCALER > SP_SCALER)
			{
				slide_value[0] = (int)(SP_WIDTH / 2);
				slide_value[1] = (int)(SP_WIDTH / 2 + 214 * (SP_HEIGHT / UI_HEIGHT));
				slide_value[2] = (int)(SP_WIDTH / 2 - 316 * (SP_HEIGHT / UI_HEIGHT));
				slide_value[3] = (int)(SP_HEIGHT / 2 + 765 * (SP_HEIGHT / UI_HEIGHT));
			}
			else
			{
				slide_value[0] = (int)(SP_WIDTH / 2);
				slide_value[1] = (int)(SP_WIDTH / 2 + 214 * (SP_WIDTH / UI_WIDTH));
				slide_value[2] = (int)(SP_WIDTH / 2 - 316 * (SP_WIDTH / UI_WIDTH));
				slide_value[3] = (int)(SP_HEIGHT / 2 + 765 * (SP_WIDTH / UI_WIDTH));
			}
		}

		/// <summary>
		/// Worked run from 3.5: when the time reaches 3.0, Ceil gives 3, so a count sound plays and
		/// OBJ[2] slides in. At 2 and 1, OBJ[1] and OBJ[0] follow. At 0 the count goes to -1 with
		/// no sound and no slide. The else branch runs once the time is at or below -1.
		/// </summary>
		private void Scene_Countdown()
		{
			if (SceneCD_time > -1)
			{
				SceneCD_time -= Time.deltaTime;
				if (Mathf.CeilToInt(SceneCD_time) == SceneCD_count)
				{
					if (SceneCD_time > 0) { ClassSound.Count(); }
					SceneCD_count -= 1;
					//３が終わったらカウントの動き終了
					if (SceneCD_count >= 0)
					{
						iTween.MoveTo(CountImage.OBJ[SceneCD_count], iTween.Hash("x", slide_value[SceneCD_count], "time", 1, "oncompletetarget", gameObject, "easetype", "linearTween"));
					}
				}
			}
			else
			{
				// OBJ[3] is never slid in; it is hidden together with the three digits.
				CountImage.OBJ[0].SetActive(false);
				CountImage.OBJ[1].SetActive(false);
				CountImage.OBJ[2].SetActive(false);
				CountImage.OBJ[3].SetActive(false);
				CountImage.GO.SetActive(true);
				eventsystem.SetActive(true);
				ClassSound.Go();
				ClassSound.Play();
				// The else branch runs only once, because flag_scene leaves COUNTDOWN on the same
				// pass.
				ClassAdmob.banner(BB_SIZE);
				flag_scene = PLAYGAME;
			}
		}

		private void Scene_Playgame()
		{
			// SceneCD_time keeps counting from about -1: the start fade is hidden until -2, GO is
			// hidden until -2.5, and after that the timer stops moving.
			if (SceneCD_time > -2)
			{
				SceneCD_time -= Time.deltaTime;
				FadeStartOBJ.SetActive(false);
			}
			else if (SceneCD_time > -2.5f)
			{
				SceneCD_time -= Time.deltaTime;
				CountImage.GO.SetActive(false);
			}
			PlayerController();
			//フェードやウィンドウが出ている間はストップ
			if (!SystemCtrl.flag_pause && !SystemCtrl.flag_appli)
			{
				ItemController();
			}
			ItemTimer();
			Stage_change();
			BackImageFog();
		}

		private void BackImageFog()
		{
			// Below height 500 the sky fades out and the background grows: at Y=250 the alpha is
			// 0.5 and the scale is 1.5, and at Y=0 they are 0 and 2.
			if (PlayerStatus.Y < 500)
			{
				sprite = SkyImage.OBJ.GetComponent<SpriteRenderer>();
				Color color = sprite.color;
				color.a = (PlayerStatus.Y / 500);
				sprite.color = color;
				ClassPlayer.WindAnimation();
				BackImage.OBJ.transform.localScale = new Vector3(1 + ((500 - PlayerStatus.Y) / 500), 1 + ((500 - PlayerStatus.Y) / 500), 1);
			}
		}

		private void Stage_change()
		{
			if ((SystemCtrl.stagelevel) >= 0)
			{
				// Starts the stage fade-out 20 units before the current stage's lower bound is
				// crossed.
				if (StageInfo[SystemCtrl.stagelevel].min + 20 > PlayerStatus.Y)
				{
					FadeStage.controllerfade = FadeStage.FADEOUT;
					FadeStage.flag = true;
				}
				//ステージ変更
				if (StageInfo[SystemCtrl.stagelevel].min > Player.transform.position.y)
				{
					// After the last stage, stagelevel becomes -1 and only the music fades. The
					// outer else-if then waits for Y to reach zero.
					SystemCtrl.stagelevel -= 1;
					if (SystemCtrl.stagelevel >= 0)
					{
						SkyImage.OBJ.GetComponent<SpriteRenderer>().color = SkyImage.fogcolor[SystemCtrl.stagelevel];
						Itemcreate();
						FadeStage.controllerfade = FadeStage.FADEIN;
						FadeStage.flag = true;
					}
					else
					{
						StartCoroutine(ClassSound.BgmFeadOut(30));
					}
				}
			}
			//高さゼロで終了
			else if (0 >= PlayerStatus.Y)
			{ 
				ClassSound.Stop();
				StartCoroutine(ClassSound.BgmFeadIn(1));
				// Leaving PLAYGAME stops Scene_Playgame, so this block runs once.
				flag_scene = RESULT;
				UIGame_Main.SetActive(false);
				UIResult.Main.SetActive(true);
				ClassResult.LevelView(gamelevel);
				FadeStage.controllerfade = FadeStage.FADEIN;
				FadeStage.flag = true;
				ClassSound.Result();
			}
		}

		/// <summary>
		/// Bonus is 10% of the score, truncated and then multiplied by gamelevel, or 0 after a
		/// miss. The jackpot rate depends on the larger of |X| and |Z|. Example: score 1000, level
		/// 2, X=0.3, Z=-1.2 gives distance 1.2, so the 0.075 band applies and jackpot = 75×2 = 150,
		/// bonus = 200 and total = 1350. Start zeroes these fields, so the result screen shows 0
		/// for them unless this method runs first.
		/// </summary>
		public void ScoreCale()
		{
			if (SystemCtrl.flag_miss)
			{
				GameScore.bonus = 0;
			}
			else
			{
				GameScore.bonus = ((int)(GameScore.score * 0.1f)) * gamelevel;
			}
			float distance;
			if (Mathf.Abs(PlayerStatus.X) > Mathf.Abs(PlayerStatus.Z))
			{
				distance = Mathf.Abs(PlayerStatus.X);
			}
			else
			{
				distance = Mathf.Abs(PlayerStatus.Z);
			}
			if (distance > 7)
			{
				GameScore.jackpot = 0;
			}
			else if (distance > 6)
			{
				GameScore.jackpot = ((int)(GameScore.score * 0.005f)) * gamelevel;
			}
			else if (distance > 5)
			{
				GameScore.jackpot = ((int)(GameScore.score * 0.015f)) * gamelevel;
			}
			else if (distance > 4)
			{
				GameScore.jackpot = ((int)(GameScore.score * 0.025f)) * gamelevel;
			}
			else if (distance > 3)
			{
				GameScore.jackpot = ((int)(GameScore.score * 0.035f)) * gamelevel;
			}
			else if (distance > 2)
			{
				GameScore.jackpot = ((int)(GameScore.score * 0.045f)) * gamelevel;
			}
			else if (distance > 1.5)
			{
				GameScore.jackpot = ((int)(GameScore.score * 0.055f)) * gamelevel;
			}
			else if (distance > 1)
			{
				GameScore.jackpot = ((int)(GameScore.score * 0.075f)) * gamelevel;
			}
			else if (distance > 0.5)
			{
				GameScore.jackpot = ((int)(GameScore.score * 0.125f)) * gamelevel;
			}
			else
			{
				GameScore.jackpot = ((int)(GameScore.score * 0.175f)) * gamelevel;
			}
			GameScore.total = GameScore.score + GameScore.bonus + GameScore.jackpot;
		}

		private void Scene_Result()
		{
			//ポーズ中のリザルトの場合は背景フェードを消す
			if (SystemCtrl.flag_pause)
			{
				SystemCtrl.flag_pause = false;
				FadePauseOBJ.SetActive(false);
			}
			// While FadeStageOBJ is active, the text slide is issued on each frame. Its completion
			// callback AnimationResult deactivates that object, which switches this method to the
			// timed roll.
			if (FadeStageOBJ.activeSelf)
			{
				iTween.MoveTo
				(
					UIResult.Text,
					iTween.Hash
					(
						"y",
							slide_value[3],
								"time", 1,
									"oncompletetarget", gameObject,
										"oncomplete", "AnimationResult",
											"easetype", "easeOutBounce"
					)
				);
			}
			else
			{
				// Each second shows one figure rolling and settles the one before it: score from 5
				// to 4, then bonus, jackpot and total, with the final total fixed between 1 and 0.
				SceneR_time -= Time.deltaTime;
				if (SceneR_time > 4)
				{
					if (!UIResult.Score.activeSelf) { UIResult.Score.SetActive(true); }
					ClassResult.ScoreRoll("score");

				}
				else if (SceneR_time > 3)
				{
					if (!UIResult.Bonus.activeSelf) { UIResult.Bonus.SetActive(true); }
					ClassResult.ScoreRoll("bonus");
					ClassResult.View("score", GameScore.score);
				}
				else if (SceneR_time > 2)
				{
					if (!UIResult.Jackpot.activeSelf) { UIResult.Jackpot.SetActive(true); }
					ClassResult.ScoreRoll("jackpot");
					ClassResult.View("bonus", GameScore.bonus);
				}
				else if (SceneR_time > 1)
				{
					if (!UIResult.Total.activeSelf) { UIResult.Total.SetActive(true); }
					ClassResult.ScoreRoll("totalscore");
					ClassResult.View("jackpot", GameScore.jackpot);
				}
				else if (SceneR_time > 0)
				{
					ClassResult.View("totalscore", GameScore.total);
				}
				else if (SceneR_time > -0.8f)
				{
					// The screenshot is taken only after all four values are settled, so the
					// shared image shows the final total.
					StartCoroutine(ScreenShot());
				}
				else
				{
					ClassSound.Ending();
					ClassSound.Play();
					// The best score is saved, and the buttons are enabled, once the roll is
					// finished.
					Scoresave();
					flag_scene = END;
					eventsystem.SetActive(true);
					ClassResult.ResultObject.BUTTON.SetActive(true);
				}
			}
		}

		private void AnimationResult()
		{
			FadeStageOBJ.SetActive(false);
		}

		private void Scene_End()
		{
			// Scene_End only clears a pause overlay that came up after the results.
			if (SystemCtrl.flag_pause)
			{
				SystemCtrl.flag_pause = false;
				FadePauseOBJ.SetActive(false);
			}
		}

		public void OnClick_SHARETWITTER()
		{
			// Shares the result.png image that ScreenShot wrote.
			ClassSound.Tap();
			TwitterAuth();
		}

		public void OnClick_SHARELINE()
		{
			ShareLine();
		}

		private void Itemcreate()
		{
			// Turns the per-type counts into a flat list; for example, counts {3,1,0,…} give
			// itemtype 0,0,0,1,….
			int All_Item = 0;
			for (int i = 0; i < 8; i++)
			{
				for (int j = 0; j < StageInfo[SystemCtrl.stagelevel].item[i]; j++)
				{
					itemtype[All_Item] = i;
					All_Item = All_Item + 1;
				}
			}

			int carrotrun = 0;
			int goldcarrot = 0;

			ITEMCTRL[] itemController = new ITEMCTRL[4];
			// Balloon, cloak, star and rabbit each draw distinct height slots from 0–5 without
			// replacement. A stage may ask for at most four of each, the length of select.
			int[] SupplementItem = new int[4] { BALLOON, CLOAK, STAR, RABBIT };
			for (int i = 0; i <= 3; i++)
			{
				itemController[i].select = new int[4];
				itemController[i].number = new List<int>();
				itemController[i].count = 0;

				for (int ri = 0; ri <= 5; ri++)
				{
					itemController[i].number.Add(ri);
				}
				for (int cn = 0; cn < StageInfo[SystemCtrl.stagelevel].item[SupplementItem[i]]; cn++)
				{
					int value = UnityEngine.Random.Range(0, itemController[i].number.Count);

					// The first rabbit always takes slot 5. The list is still full at that point,
					// so index 5 is slot 5.
					if (SupplementItem[i] == RABBIT && cn == 0)
					{
						value = 5;
					}
					itemController[i].select[cn] = itemController[i].number[value];
					itemController[i].number.RemoveAt(value);
				}
			}

			for (int i = 0; i < All_Item; i++)
			{
				// && binds before ||, so this reads as crows on stage 3 or thunder clouds on stage
				// 2. Both are placed between min and mid.
				if ((SystemCtrl.stagelevel) == 3 && itemtype[i] == CROW || ((SystemCtrl.stagelevel) == 2 && itemtype[i] == CLOUDTHUNDER))
				{
					objy = UnityEngine.Random.Range((StageInfo[SystemCtrl.stagelevel].min) / 5 + 15, (StageInfo[SystemCtrl.stagelevel].mid) / 5 - 10) * 5;
					objx = UnityEngine.Random.Range(-89, 100) / 10f;
					objz = UnityEngine.Random.Range(-89, 100) / 10f;
				}
				else if ((SystemCtrl.stagelevel) == 0 && itemtype[i] == CARROT)
				{
					if (carrotrun == 0)
					{
						// Stage 0 carrots come in runs of three that share X/Z and sit 5 units
						// apart; the first of each run gets a random height.
						objy = UnityEngine.Random.Range((StageInfo[SystemCtrl.stagelevel].min) / 5 + 15, (StageInfo[SystemCtrl.stagelevel].max) / 5 - 10) * 5;
						objx = UnityEngine.Random.Range(-89, 100) / 10f;
						objz = UnityEngine.Random.Range(-89, 100) / 10f;
					}
					else
					{
						objy = objy - 5;
					}

					// Only the first gold carrot is placed near mid; any further gold carrots fall
					// through to the general placement.
					if (carrotrun == 2) { carrotrun = 0; }
					else { carrotrun++; }
				}
				else if ((itemtype[i] == CARROTGOLD) && (goldcarrot == 0))
				{
					//ゴールデンキャロット
					objy = UnityEngine.Random.Range((StageInfo[SystemCtrl.stagelevel].mid) / 5, (StageInfo[SystemCtrl.stagelevel].mid + 100) / 5 + 10) * 5;
					// The integer Range over -89..99, divided by 10, gives -8.9 to 9.9.
					objx = UnityEngine.Random.Range(-89, 100) / 10f;
					objz = UnityEngine.Random.Range(-89, 100) / 10f;
					goldcarrot++;
				}
				else if (itemtype[i] == BALLOON)
				{
					//バルーン
					objy = SystemCtrl.stagelevel * 500 + (itemController[0].select[itemController[0].count] * 60 + 105);
					objx = UnityEngine.Random.Range(-89, 100) / 10f;
					objz = UnityEngine.Random.Range(-89, 100) / 10f;
					itemController[0].count++;
				}
				else if (itemtype[i] == CLOAK)
				{
					//クローク
					objy = SystemCtrl.stagelevel * 500 + (itemController[1].select[itemController[1].count] * 60 + 90);
					objx = UnityEngine.Random.Range(-89, 100) / 10f;
					objz = UnityEngine.Random.Range(-89, 100) / 10f;
					itemController[1].count++;
				}
				else if (itemtype[i] == STAR)
				{
					//スター
					objy = SystemCtrl.stagelevel * 500 + (itemController[2].select[itemController[2].count] * 60 + 75);
					objx = UnityEngine.Random.Range(-89, 100) / 10f;
					objz = UnityEngine.Random.Range(-89, 100) / 10f;
					itemController[2].count++;
				}
				else if (itemtype[i] == RABBIT)
				{
					//ラビット
					objy = SystemCtrl.stagelevel * 500 + (itemController[3].select[itemController[3].count] * 60 + 120);
					objx = UnityEngine.Random.Range(-89, 100) / 10f;
					objz = UnityEngine.Random.Range(-89, 100) / 10f;
					itemController[3].count++;
				}
				else
				{
					//基本的な作成
					objy = UnityEngine.Random.Range((StageInfo[SystemCtrl.stagelevel].min) / 5 + 15, (StageInfo[SystemCtrl.stagelevel].max) / 5 - 10) * 5;
					objx = UnityEngine.Random.Range(-89, 90) / 10f;
					objz = UnityEngine.Random.Range(-89, 90) / 10f;
				}
				// The position statics are already set, so Create is given the type of the item
				// they describe.
				itemid = itemtype[i];
				ItemObjectPool<ItemObject>.Create(itemid);
			}
		}

		public void OnClick_RESTART()
		{
			ClassSound.Tap();
			// Same as OnClick_RETURN_GM_TL except that FadeResult.flag is false.
			FadeResult.flag = false;
			ClassAdmob.StopBanner();
			eventsystem.SetActive(false);
			FadeResultOBJ.SetActive(true);
			StartCoroutine(ClassSound.BgmFeadOut(30));
		}

		public void OnClick_RETURN_GM_TL()
		{
			ClassSound.Tap();
			FadeResult.flag = true;
			ClassAdmob.StopBanner();
			eventsystem.SetActive(false);
			FadeResultOBJ.SetActive(true);
			StartCoroutine(ClassSound.BgmFeadOut(30));
		}

		private void ItemTimer()
		{
			if (ItemEffect[0].ITEM.activeSelf)
			{
				// The fill is the remaining time modulo the duration, over the duration: 3 of 5
				// gives 0.6, a remaining time equal to the duration gives 0, and 7 of 5 gives 0.4.
				// Indicator 3 is never updated here.
				ItemEffect[0].TimeScale.fillAmount = (TimeStatus.balloon % ItemStatus[BALLOON].time) / ItemStatus[BALLOON].time;
			}
			if (ItemEffect[1].ITEM.activeSelf)
			{
				ItemEffect[1].TimeScale.fillAmount = (TimeStatus.cloak % ItemStatus[CLOAK].time) / ItemStatus[CLOAK].time;
			}
			if (ItemEffect[2].ITEM.activeSelf)
			{
				ItemEffect[2].TimeScale.fillAmount = (TimeStatus.cloudthunder % ItemStatus[CLOUDTHUNDER].time) / ItemStatus[CLOUDTHUNDER].time;
			}
			if (ItemEffect[4].ITEM.activeSelf)
			{
				ItemEffect[4].TimeScale.fillAmount = (TimeStatus.rabbit % ItemStatus[RABBIT].time) / ItemStatus[RABBIT].time;
			}
		}

		private void ItemController()
		{
			//HB
			//バルーンによる重力な上昇
			if (TimeStatus.balloon > 0)
			{
				// When a timer runs out, the multiplier falls back to another effect that is still
				// active. Crow mode (PlayerStatus.flag) takes precedence, because its exit
				// restores the multipliers itself.
				TimeStatus.balloon = TimeStatus.balloon - (Time.deltaTime);
				if (TimeStatus.balloon < 0)
				{
					TimeStatus.balloon = 0;
					if (!PlayerStatus.flag) { BasicGravity = 1; }
					ItemEffect[0].ITEM.SetActive(false);
				}
			}
			//SC
			//サンダー効果持続中
			if (TimeStatus.cloudthunder > 0)
			{
				ClassPlayer.ThunderAnimetion();
				TimeStatus.cloudthunder = TimeStatus.cloudthunder - Time.deltaTime;
				if (TimeStatus.cloudthunder < 0)
				{
					TimeStatus.cloudthunder = 0;
					if (PlayerStatus.flag) { BasicMove = ItemStatus[CROW].move; }
					else if (TimeStatus.cloak > 0) { BasicMove = ItemStatus[CLOAK].move; }
					else { BasicMove = 1f; }
					ItemEffect[2].ITEM.SetActive(false);
				}
			}
			//CL
			//クロースによる落下速度低下
			if (TimeStatus.cloak > 0)
			{
				TimeStatus.cloak = TimeStatus.cloak - Time.deltaTime;
				if (TimeStatus.cloak < 0)
				{
					TimeStatus.cloak = 0;
					if (!PlayerStatus.flag) { BasicMove = (TimeStatus.cloudthunder > 0) ? ItemStatus[CLOUDTHUNDER].move : 1f; }
					ItemEffect[1].ITEM.SetActive(false);
				}
			}
			//RB
			//level up
			if (TimeStatus.rabbit > 0)
			{
				TimeStatus.rabbit = TimeStatus.rabbit - Time.deltaTime;
				if (TimeStatus.rabbit < 0)
				{
					TimeStatus.rabbit = 0;
					BasicFactor = 1;
					ItemEffect[4].ITEM.SetActive(false);
				}
			}



			//クロウ反発モード
			if (PlayerStatus.flag)
			{
				// In crow mode, X drifts by moveC units per second until it reaches ±10. It is
				// then clamped, gravity and move are rebuilt from the live timers, and the mode
				// ends.
				PlayerStatus.X = Player.transform.position.x + ((PlayerStatus.moveC) * Time.deltaTime);

				if ((PlayerStatus.X >= 10) || (PlayerStatus.X <= -10))
				{
					ClassPlayer.SpinAnimetionOff();
					if (Player.transform.position.x > 0) { PlayerStatus.X = 10; }
					else { PlayerStatus.X = -10; }

					if (TimeStatus.balloon > 0)
					{
						BasicGravity = ItemStatus[BALLOON].gravity;
					}
					else { BasicGravity = 1; }
					if (TimeStatus.cloudthunder > 0)
					{
						BasicMove = ItemStatus[CLOUDTHUNDER].move;
					}
					else if (TimeStatus.cloak > 0) { BasicMove = ItemStatus[CLOAK].move; }
					else { BasicMove = 1; }
					PlayerStatus.flag = false;
				}
			}
		}

		private void PlayerController()
		{
			// In the editor the mouse stands in for touch. On devices the first touch decides the
			// phase, and positions still come from Input.mousePosition.
			if (Application.isEditor)
			{
				if (Input.GetMouseButtonDown(0))
				{
					// A press while the quit dialog is open is ignored. A press while paused only
					// dismisses the pause and skips movement for this frame.
					if (SystemCtrl.flag_appli) { return; }
					else if (SystemCtrl.flag_pause) { SystemCtrl.flag_pause = false; FadePauseOBJ.SetActive(false); return; }
					TouchStatus.firstX = Input.mousePosition.x;
					TouchStatus.firstZ = Input.mousePosition.y;
				}
				if (Input.GetMouseButton(0))
				{
					TouchStatus.secondX = Input.mousePosition.x;
					TouchStatus.secondZ = Input.mousePosition.y;
					// The drag is measured from the press point, not from the previous frame, so
					// holding a finger still away from that point keeps moving the player.
					TouchStatus.moveX = TouchStatus.secondX - TouchStatus.firstX;
					TouchStatus.moveZ = TouchStatus.secondZ - TouchStatus.firstZ;
				}
				if (Input.GetMouseButtonUp(0))
				{
					TouchStatus.moveX = 0;
					TouchStatus.moveZ = 0;
					TouchStatus.animoveX = 0;
					TouchStatus.animoveZ = 0;
				}
			}
			else
			{
				if (0 < Input.touchCount)
				{
					TouchStatus.touch = Input.GetTouch(0);
					//最初の押した地点
					if (TouchStatus.touch.phase == TouchPhase.Began)
					{
						if (SystemCtrl.flag_appli) { return; }
						else if (SystemCtrl.flag_pause) { SystemCtrl.flag_pause = false; FadePauseOBJ.SetActive(false); return; }
						TouchStatus.firstX = Input.mousePosition.x;
						TouchStatus.firstZ = Input.mousePosition.y;
					}
					//ドラック中
					else if (TouchStatus.touch.phase == TouchPhase.Moved)
					{
						TouchStatus.secondX = Input.mousePosition.x;
						TouchStatus.secondZ = Input.mousePosition.y;
						TouchStatus.moveX = TouchStatus.secondX - TouchStatus.firstX;
						TouchStatus.moveZ = TouchStatus.secondZ - TouchStatus.firstZ;
					}
					else if (TouchStatus.touch.phase == TouchPhase.Ended)
					{
						TouchStatus.moveX = 0;
						TouchStatus.moveZ = 0;
						TouchStatus.animoveX = 0;
						TouchStatus.animoveZ = 0;
					}
				}
			}

			if (!SystemCtrl.flag_appli && !SystemCtrl.flag_pause) { PlayerMove(); }
		}

		private void PlayerMove()
		{
			//移動
			if (TouchStatus.moveX == 0)
			{
				// With no drag, a tiny random drift of ±0.01 is applied.
				PlayerStatus.moveX = UnityEngine.Random.Range(-0.01f, 0.01f);
			}
			else
			{
				// This is a per-frame step with no deltaTime: a 540 px drag on a 1080 px wide
				// screen moves 0.5 × BasicMove units on each frame.
				PlayerStatus.moveX = TouchStatus.moveX / SP_WIDTH;
				TouchStatus.animoveX = TouchStatus.moveX / SP_WIDTH;
			}
			if (TouchStatus.moveZ == 0)
			{
				PlayerStatus.moveZ = UnityEngine.Random.Range(-0.01f, 0.01f);
			}
			else
			{
				PlayerStatus.moveZ = TouchStatus.moveZ / SP_WIDTH;
				TouchStatus.animoveZ = TouchStatus.moveZ / SP_WIDTH;
			}

			if (!PlayerStatus.flag)
			{
				if (eventsystem.activeSelf)
				{
					PlayerStatus.X = Player.transform.position.x + ((PlayerStatus.moveX) * BasicMove);
					PlayerStatus.Z = Player.transform.position.z + ((PlayerStatus.moveZ) * BasicMove);
				}
				// Both axes are kept within ±10 while crow mode is off.
				if (PlayerStatus.X > 10)
				{ PlayerStatus.X = 10f; }
				else if (PlayerStatus.X < -10)
				{ PlayerStatus.X = -10f; }
				if (PlayerStatus.Z > 10)
				{ PlayerStatus.Z = 10f; }
				else if (PlayerStatus.Z < -10)
				{ PlayerStatus.Z = -10f; }
			}

			ClassPlayer.RabbitAnimation(TouchStatus.animoveX, TouchStatus.animoveZ);
			// Y is the only time-scaled movement.
			PlayerStatus.Y = PlayerStatus.Y - (DefaultSpeed * BasicGravity * Time.deltaTime);
			//移動数を全体化
			playerY = PlayerStatus.Y;
			Player.transform.position = new Vector3(PlayerStatus.X, PlayerStatus.Y, PlayerStatus.Z);

			if (PlayerStatus.Y < 500)
			{
				// Below 500 the camera offset grows as the player nears the ground; for example,
				// X=10 at Y=0 gives 1 × 3 × 3 / 5 = 1.8.
				SubCamera.transform.position = (new Vector3((PlayerStatus.X / 10) * 3 * (1+2*((500 - PlayerStatus.Y) / 500)) / 5, (PlayerStatus.Z / 10) * 3 * (1 + 2 * ((500 - PlayerStatus.Y) / 500)) / 5, 0));
			}
			else
			{
				SubCamera.transform.position = (new Vector3((PlayerStatus.X / 10) / 5, (PlayerStatus.Z / 10) / 5, 0));
			}
		}

		public void Scoresave()
		{
			string modename = string.Empty;
			switch (gamelevel)
			{
				case 1:
					modename = "easy";
					break;
				case 2:
					modename = "normal";
					break;
				case 3:
					modename = "hard";
					break;
			}
			// Keeps the higher of the stored score and this run's total, under a key for the
			// level.
			int High_score = PlayerPrefs.GetInt(modename, 0);
			if (High_score < GameScore.total)
			{
				PlayerPrefs.SetInt(modename, GameScore.total);
			}
		}

		//スクリーンショットを撮るコルーチン
		public IEnumerator ScreenShot()
		{
			//変化する必要がないのでStingにする　ファイルが残っていたら消す。
			string imgPath = Application.persistentDataPath + "/result.png";
			// The old file is deleted first, so the wait below cannot end on an image left from a
			// previous run.
			File.Delete(imgPath);
			//スクリーンショットを取る
			ScreenCapture.CaptureScreenshot("result.png");
			//スクリーンショットが撮れるまで待機
			while (true)
			{
				// Polls once per frame until the capture file appears in persistentDataPath.
				if (File.Exists(imgPath))
				{
					break;
				}
				yield return null;
			}
		}

		public void ShareLine()
		{
			String message = String.Empty;
			// Only JAPANESE gets the Japanese text; Korean players get the English text.
			if (LANGUAGE == JAPANESE)
			{
				message = WWW.EscapeURL(
					"すこぶる動くウサギのスカイダイブ" + '\n' +
					"LEVEL[ " + gamelevel + " ] | SCORE[ " + GameScore.total + " ]" + '\n' +
					"iOS:https://ios-ja.example/rabbit" + '\n' +
					"Android:http://android-ja.example/rabbit" + '\n' +
					"公式サイト:http://rabbit-site.example/Extremely-Rabbit/"
					, Encoding.UTF8);
			}
			else
			{
				message = WWW.EscapeURL(
					"Overaction Sky diving Rabbit" + '\n' +
					"LEVEL[ " + gamelevel + " ] | SCORE[ " + GameScore.total + " ]" + '\n' +
					"iOS:https://ios-en.example/rabbit" + '\n' +
					"Android:http://android-en.example/rabbit" + '\n' +
					"OfficialSite:http://rabbit-site.example/Extremely-Rabbit/"
					, Encoding.UTF8);
			}
			// EscapeURL encodes spaces as '+', so they are switched to %20 before the text goes
			// into the LINE URL.
			string setUrl = message.Replace("+", "%20");
			Application.OpenURL("https://line.me/R/msg/text/?" + setUrl);
		}

		public void Score_write()
		{
			ClassScore.View(GameScore.score);
		}

		private void ApplicationEnd()
		{
			// The Android back key opens the quit dialog only while input is enabled; flag_appli
			// then freezes movement and item timers.
			if (Application.platform == RuntimePlatform.Android)
			{
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					if (eventsystem.activeSelf)
					{
						ClassSound.Tap();
						SystemCtrl.flag_appli = true;
						UI_Dialog.SetActive(true);
					}
				}
			}
		}

		private void OnApplicationPause()
		{
			// Pauses only during play; the next tap clears the overlay through PlayerController.
			if (flag_scene == PLAYGAME)
			{
				SystemCtrl.flag_pause = true;
				FadePauseOBJ.SetActive(true);
			}
		}

		public void OnClick_ApplicationEnd_ok()
		{
			ClassSound.Tap();
			Application.Quit();
		}

		public void OnClick_ApplicationEnd_Cancel()
		{
			ClassSound.Tap();
			SystemCtrl.flag_appli = false;
			UI_Dialog.SetActive(false);
		}

		public void TwitterAuth()
		{
			// Twitterの初期化
			Twitter.Init();
			// Twitter認証処理
			TwitterSession session = Twitter.Session;
			// A new login only stores the tokens in LoginComplete. The composer opens on a later
			// call, once a session already exists.
			if (session == null)
			{
				Twitter.LogIn(LoginComplete, LoginFailure);
			}
			else
			{
				LoginComplete(session);
				// 渡すファイルのURL

				var tweetImageFileUrl = "file://" + Application.persistentDataPath + "/result.png";

				// コンポーザを呼び出し
				StartComposer(session, tweetImageFileUrl);
			}
		}

		public void LoginComplete(TwitterSession session)
		{
			_AccessToken = session.authToken.token;
			_Secret = session.authToken.secret;
		}

		public void LoginFailure(ApiError error)
		{
			Debug.Log("[Error ] : Login faild code =" + error.code + " msg =" + error.message);
		}

		public void StartComposer(TwitterSession session, string imageUri)
		{
			var message1 = string.Empty;
			var message2 = string.Empty;
			// The non-Japanese branch uses the English text and a different hashtag.
			if (LANGUAGE == JAPANESE)
			{
				message1 = "すこぶる動くウサギのスカイダイブ" + '\n' +
					"iOS:https://ios-ja.example/rabbit" + '\n' +
					"Android:http://android-ja.example/rabbit" + '\n' +
					"公式サイト:http://rabbit-site.example/Extremely-Rabbit/";
				message2 = "#すこぶる動くウサギ";
			}
			else
			{
				message1 = "Overaction Sky diving Rabbit" + '\n' +
					"iOS:https://ios-en.example/rabbit" + '\n' +
					"Android:http://android-en.example/rabbit" + '\n' +
					"OfficialSite:http://rabbit-site.example/Extremely-Rabbit/";
				message2 = "#오버액션토끼";
			}

			Twitter.Compose(session, imageUri, message1, new string[] { message2 },

			(tweetId) =>
			{
				Debug.Log("Tweet Success, tweetId = " + tweetId);
			},
			(error) =>
			{
				Debug.Log("Tweet Failed " + error.message);
			},
			() =>
			{
				Debug.Log("Compose cancelled");
			});
		}

		private void Black_Bar()
		{
			// UISIZE is UI_Main's current size in UI units, so the part that exceeds 1080×1920 is
			// what the bars cover.
			UISIZE = UI_Main.GetComponent<RectTransform>().sizeDelta;
			if (UI_SCALER != SP_SCALER)
			{
				if (UI_SCALER > SP_SCALER)
				{
					//左右にブラックバーを表示
					BB_SIZE = (Math.Abs(UISIZE.x - UI_WIDTH) / 2);
					float setpos = UI_WIDTH / 2 + (BB_SIZE / 2);
					backobj = Instantiate(UI_WINDOW, new Vector2(setpos + 5, 0), Quaternion.identity);
					rt = backobj.GetComponent(typeof(RectTransform)) as RectTransform;
					// SetParent with worldPositionStays false keeps the given coordinates as local
					// positions inside UI_Main.
					rt.transform.SetParent(UI_Main.transform, false);

					rt.sizeDelta = new Vector2(BB_SIZE + 10, UI_HEIGHT + 10);
					backobj = Instantiate(UI_WINDOW, new Vector2(-setpos - 5, 0), Quaternion.identity);
					rt = backobj.GetComponent(typeof(RectTransform)) as RectTransform;
					rt.transform.SetParent(UI_Main.transform, false);
					rt.sizeDelta = new Vector2(BB_SIZE + 10, UI_HEIGHT + 10);
					// Screen pixels per UI unit. When the two aspects are equal no bars are made,
					// and BB_SIZE and UI_SCALE stay unchanged.
					UI_SCALE = SP_HEIGHT / UI_HEIGHT;
				}
				else
				{
					//上下にブラックバーを表示
					BB_SIZE = (Math.Abs(UISIZE.y - UI_HEIGHT) / 2);
					float setpos = UI_HEIGHT / 2 + BB_SIZE / 2;
					backobj = Instantiate(UI_WINDOW, new Vector2(0, setpos + 5), Quaternion.identity);
					rt = backobj.GetComponent(typeof(RectTransform)) as RectTransform;
					rt.transform.SetParent(UI_Main.transform, false);
					rt.sizeDelta = new Vector2(UI_WIDTH + 10, BB_SIZE + 10);
					backobj = Instantiate(UI_WINDOW, new Vector2(0, -setpos - 5), Quaternion.identity);
					rt = backobj.GetComponent(typeof(RectTransform)) as RectTransform;
					rt.transform.SetParent(UI_Main.transform, false);
					rt.sizeDelta = new Vector2(UI_WIDTH + 10, BB_SIZE + 10);
					UI_SCALE = SP_WIDTH / UI_WIDTH;
				}
			}
		}

		[Serializable]
		public struct BACKGROUND
		{
			public GameObject OBJ;
			public Sprite[] Image;
		}

		[Serializable]
		public struct COUNTIMAGE
		{
			public GameObject[] OBJ;
			public GameObject GO;
		}

		/// <summary>
		/// Structs without [Serializable], such as this one, are not saved by Unity's serializer,
		/// so they start from default values each time the scene loads.
		/// </summary>
		public struct GAMESCORE
		{
			public int score;
			public int bonus;
			public int jackpot;
			public int total;
		}

		/// <summary>
		/// select holds the chosen height slots, number holds the slots still free, and count is
		/// the next select index to place.
		/// </summary>
		public struct ITEMCTRL
		{
			public int[] select;
			public List<int> number;
			public int count;
		}

		[Serializable]
		public struct ITEMEFFECT
		{
			public string EffectName;
			public GameObject ITEM;
			public Image TimeScale;
		}

		[Serializable]
		public struct ITEMSTATUS
		{
			public string ItemName;
			public GameObject ITEM;
			public float time;
			public float gravity;
			public float move;
			public int score;
			public float factor;
		}

		/// <summary>
		/// moveC is the X velocity used in crow mode, and flag marks that mode as active.
		/// </summary>
		public struct PLAYERSTATUS
		{
			public float X;
			public float Y;
			public float Z;
			public float moveX;
			public float moveZ;
			public float moveC;
			public bool flag;
		}

		[Serializable]
		public struct SKYGROUND
		{
			public GameObject OBJ;
			public Color[] fogcolor;
		}

		[Serializable]
		public struct STAGEINFO
		{
			public string StageName;
			/// <summary>
			/// Per-type item counts indexed by the item constants; the player enters a stage at max
			/// and leaves it when falling below min.
			/// </summary>
			public int[] item;
			public int max;
			public int mid;
			public int min;
		}

		public struct SYSTEM
		{
			public int stagelevel;
			public bool flag_miss;
			public bool flag_appli;
			public bool flag_pause;
		}

		/// <summary>
		/// Remaining seconds for each effect; 0 means the effect is inactive.
		/// </summary>
		public struct TIMESTATUS
		{
			public float balloon;
			public float cloak;
			public float cloudthunder;
			public float rabbit;
		}

		public struct TOUCHSTATUS
		{
			public Touch touch;
			public float firstX;
			public float firstZ;
			public float secondX;
			public float secondZ;
			public float thirdX;
			public float thirdZ;
			public float moveX;
			public float moveZ;
			public float animoveX;
			public float animoveZ;
		}

		[Serializable]
		public struct UIRESULT
		{
			public GameObject Main;
			public GameObject Text;
			public GameObject Score;
			public GameObject Bonus;
			public GameObject Jackpot;
			public GameObject Total;
			public Sprite[] Image;
		}

		[Serializable]
		public struct languageStatus
		{
			public string languagename;
			public Sprite dialogimage;
			public Sprite pauseimage;
			public Sprite countbaseimage;
		}
	}
}
