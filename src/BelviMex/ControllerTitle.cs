/*
 * Runs the title scene: menu panel switching, localized sprites, saved high scores, online
 * leaderboard, Android back-key quit dialog, letterbox bars and the ad banner. Start sets the
 * frame rate and swaps sprites for Korean. It loads the level and ranking components and shows the
 * three PlayerPrefs high scores. It builds the black bars before handing their size to the banner,
 * and records the device type that DataServer later uses to pick endpoints. System.flag_error is
 * shared state: it is set while any dialog is open, so Update stops polling the back key until a
 * dialog button clears it. The ranking flow checks reachability, then DataServer fetches ranks and
 * scores before Rankingview shows one level's slice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BelviMex
{
	// タイトルシーンのオブジェクト管理スクリプト
	public class ControllerTitle : MonoBehaviour 
	{
		// スクリプト取得 禁献⇧井中輝念富
		public GameObject SoundOBJ;
		public GameObject AdMobOBJ;

		// EventSystem
		public GameObject eventsystem;

		// BlackBar(UIでは表示できない)
		public GameObject backpanel;

		// UI開始
		[System.Serializable]
		public struct UIOBJECT
		{
			// タイトルシーンにもっているオブジェクト
			public GameObject Main;
			public GameObject Title;
			public GameObject Level;
			public GameObject Rankinglevel;
			public GameObject Ranking;
			public Sprite[] RankPage;
			public Sprite[] LevelPage;
			public GameObject About;
			public GameObject Howtoplay;
			public Sprite[] HowtoPage;
			public GameObject Loading;
			public GameObject Dialog;
			/// <summary>
			/// As used below, index 0 is the quit confirmation (ApplicationEnd), 1 is no network
			/// (OnClick_RANKING) and 2 is a server error (DataServer).
			/// </summary>
			public GameObject[] DialogType;			// 0:蛍澎撹孔序侘  1:符重峙序侘  2:サーバー 盾寄字[方丗
			public GameObject Fade;
		};
		public UIOBJECT UI_OBJ;
		// UI終了
		// UI開始
		// Userstatus⇧おプレイヤーの方將
		public struct PLAYERSTATUS
		{
			public string id;
			public int easy;
			public int normal;
			public int hard;
			/// <summary>
			/// Both arrays are indexed 0 easy, 1 normal, 2 hard. rank stays null until DataServer's
			/// second request succeeds.
			/// </summary>
			public int[] score;
			public int[] rank;
		}
		// UI終了
		// UI開始
		// システム鞭距
		public struct SYSTEM
		{	
			// ネットワーク忽霧
			public bool flag_network;

			// 序侘貧忽隔
			public bool flag_error;

			// 編室佩倖返
			public int htp_page;
			public int rank_level;
		};
		// UI終了

		// スクリプト
		private ControllerSound ClassSound;
		private NumberHiScore ClassScore;
		private Ranking ClassRanking;
		private AdMob ClassAdmob;
		public SYSTEM System;
		public PLAYERSTATUS Player;

		// 俶勣⇧アンドロイドか唹OSか
		private string DEVICETYPE;
		private static readonly string ANDROID = "Android";
		private static readonly string IOS = "iOS";

		//　UIの兜梶
		private static readonly float SP_HEIGHT = Screen.height,SP_WIDTH = Screen.width;
		/// <summary>
		/// Screen size is read once, when the static fields are initialized. SP_SCALER is height
		/// over width, e.g. 1920×1080 gives 1.778, which equals UI_SCALER, the 1920/1080 design
		/// aspect.
		/// </summary>
		private static readonly float SP_SCALER = SP_HEIGHT / SP_WIDTH;
		private static readonly float UI_HEIGHT = 1920, UI_WIDTH = 1080;
		private static readonly float UI_SCALER = UI_HEIGHT / UI_WIDTH;

		// URL
		private readonly string[] url = new string[3];

		// 宙矢⇧ランキング鎗云
		private readonly int[] rankdata = new int[ 30 ];

		// ランキングの芝序
		private int rankinglevel;

		// WWW
		WWW result;
		WWWForm form;

		// Backpanel
		GameObject backobj;
		RectTransform rt;

		// ブラックバー
		public static float BB_SIZE;
		/// <summary>
		/// Set by Black_Bar. BB_SIZE stays 0 when the screen aspect equals the design aspect
		/// exactly.
		/// </summary>
		public static float UI_SCALE;
		public static Vector2 UISIZE;

		// 宙矢⇧秤羆序弖
		[System.Serializable]
		public struct languageStatus
		{
			public string languagename;
			public Sprite titleimage;
			public Sprite aboutimage;
			public Sprite rankingimage;
			public Sprite[] howtoimage;
			public Sprite[] dialogimage;
		};
		public languageStatus[] language;
		private int LANGUAGE;
		// 宙矢⇧秤羆序弖覚貫
		private static readonly int JAPANESE = 0;
		/// <summary>
		/// When Japanese is chosen, no sprite is reassigned, so the sprites placed in the scene are
		/// kept.
		/// </summary>
		private static readonly int KOREAN = 1;

		// Use this for initialization
		void Start () 
		{	
			// 奴肇
			global::System.GC.Collect ();

			// 媚幹秀
			QualitySettings.vSyncCount = 0;
			// Unity ignores targetFrameRate while vSync is on, so vSyncCount is cleared first.
			Application.targetFrameRate = 30;

			//////////<<LANGUAGE><<LANGUAGE>>////////////
			if (Application.systemLanguage==SystemLanguage.Korean) 
			{
				LANGUAGE = KOREAN;
				// メインのタイトル
				UI_OBJ.Title.transform.GetChild(0).GetComponent<Image>().sprite = language[LANGUAGE].titleimage;
				// 鞍いついて
				UI_OBJ.About.transform.GetChild(0).GetComponent<Image>().sprite = language[LANGUAGE].aboutimage;
				// ランキングのタイトル
				UI_OBJ.Ranking.transform.GetChild(1).GetComponent<Image>().sprite = language[LANGUAGE].rankingimage;
				// あそびかた
				UI_OBJ.Howtoplay.transform.GetChild(0).GetComponent<Image>().sprite = 
					language[LANGUAGE].howtoimage[0];
				// 巌手室廼栖
				UI_OBJ.DialogType[0].transform.GetChild(0).GetComponent<Image>().sprite = language[LANGUAGE].dialogimage[0];
				// ネットワーク室廼栖
				UI_OBJ.DialogType[1].transform.GetChild(0).GetComponent<Image>().sprite = language[LANGUAGE].dialogimage[1];
				// サーバー室廼栖
				UI_OBJ.DialogType[2].transform.GetChild(0).GetComponent<Image>().sprite = language[LANGUAGE].dialogimage[2];
			}
			else
			{
				LANGUAGE = JAPANESE;
			}

			//////////<</LANGUAGE>><</LANGUAGE>>////////////

			// オブジェクトの猝
			UI_OBJ.Level.SetActive (true);
			// Level and Ranking are active only while their components are fetched and loaded.
			// Both are switched off again below, so the title starts with them hidden.
			UI_OBJ.Ranking.SetActive (true);

			// スクリプト取得
			ClassSound = SoundOBJ.GetComponent<ControllerSound>();
			ClassScore = UI_OBJ.Level.GetComponent<NumberHiScore>();
			ClassRanking = UI_OBJ.Ranking.GetComponent<Ranking>();
			ClassAdmob = AdMobOBJ.GetComponent<AdMob>();

			// initialize class 猷秤
			ClassScore.Load();
			ClassRanking.Load();

			UI_OBJ.Level.SetActive (false);
			UI_OBJ.Ranking.SetActive (false);

			// システム鞭距
			System.flag_error = false;//⇧螺⇧丗

			// 垉氏
			Player.score = new int [ 3 ];

			// 崗指
			Player.score[0] = PlayerPrefs.GetInt("easy",0);
			ClassScore.View("easy",Player.score[0]);

			Player.score[1] = PlayerPrefs.GetInt("normal",0);
			ClassScore.View("noraml",Player.score[1]);

			Player.score[2] = PlayerPrefs.GetInt("hard",0);
			ClassScore.View("hard",Player.score[2]);

			// 峰欠扮泣の塘付
			Black_Bar();

			// Banner
			ClassAdmob.banner ( BB_SIZE );

			// 蒙條暴
			global::System.GC.Collect ();

			// Platforms other than Android and iOS get an empty DEVICETYPE, which DataServer
			// treats like iOS.
			if (Application.platform == RuntimePlatform.Android) 
			{
				DEVICETYPE = ANDROID;
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer) 
			{
				DEVICETYPE = IOS;
			} 
			else 
			{
				DEVICETYPE = string.Empty;
			}
		}

		// Update is called once per frame
		void Update () 
		{
			// While a dialog is open, the back key is not polled, so a second quit dialog cannot
			// open over it.
			if(System.flag_error)
			{
				return;
			}
			ApplicationEnd ();
		}

		//　各ボタンの秘舛
		// level
		public void OnClick_LEVELSELECT()
		{
			ClassSound.Tap();
			UI_OBJ.Level.SetActive (true);
			UI_OBJ.Title.SetActive (false);

		}
		// ranking
		public void OnClick_RANKING()
		{
			ClassSound.Tap ();

			//　巣冱匯社倖
			NetworkStatus();
			// Without reachability, DataServer never starts; the network dialog is shown with the
			// current language's sprite instead.
			if (System.flag_network) {
				// サーバー渠縮
				UI_OBJ.Loading.SetActive (true);
				StartCoroutine (DataServer ());
			} else {
				System.flag_error = true;
				UI_OBJ.Dialog.SetActive (true);
				UI_OBJ.DialogType [1].transform.GetChild (0).GetComponent<Image> ().sprite = language [LANGUAGE].dialogimage [1];
				UI_OBJ.DialogType [1].SetActive (true);
			}
		}
		// about
		public void OnClick_ABOUT()
		{
			ClassSound.Tap();
			UI_OBJ.About.SetActive (true);
			UI_OBJ.Title.SetActive (false);
		}
		// howtoplay
		public void OnClick_HOWTOPLAY()
		{
			ClassSound.Tap();
			// Pages are 1-based (1 to 3), and the sprite index is htp_page − 1.
			System.htp_page = 1;
			UI_OBJ.Howtoplay.SetActive (true);
			UI_OBJ.Howtoplay.transform.GetChild (0).GetComponent<Image> ().sprite = 
				language [LANGUAGE].howtoimage [0];
			UI_OBJ.Title.SetActive (false);
		}

		//　駅爆倖返優嶷頭誼ボタン
		public void OnClick_LEVEL1()
		{
			LevelController (1);
		}

		public void OnClick_LEVEL2()
		{
			LevelController (2);
		}

		public void OnClick_LEVEL3()
		{
			LevelController (3);
		}

		//　各劃會のタイトルに赤墾する
		public void OnClick_RETURN_LS_TL()
		{
			ClassSound.Tap();
			UI_OBJ.Title.SetActive (true);
			UI_OBJ.Level.SetActive (false);
		}

		// 方風伏全隠
		private void LevelController(int level)
		{
			// Fades the BGM over 30 frames, disables the event system so no further taps register,
			// stores the chosen level (1 to 3) in the static ControllerGame.gamelevel, shows the
			// fade panel and stops the banner.
			ClassSound.Tap ();

			// 方風伏嶄隔弖
			StartCoroutine(ClassSound.BgmFeadOut (30));

			// 凶頭誼及秦娘
			eventsystem.SetActive (false);

			// level関方定
			ControllerGame.gamelevel = level;

			// 務⇔全隠
			UI_OBJ.Fade.SetActive (true);

			// banner猿唹窃津氷
			ClassAdmob.StopBanner ();
		}

		// ランキングで垉氏券屎
		public void OnClick_RANKINGLEVEL1()
		{
			// 芝序を1に忖鳥
			rankinglevel = 0;

			// 峺協
			Rankingview ();
		}

		public void OnClick_RANKINGLEVEL2()
		{
			// 芝序を2に忖鳥
			rankinglevel = 1;

			// 峺協
			Rankingview ();
		}

		public void OnClick_RANKINGLEVEL3()
		{
			// 芝序を3に忖鳥
			rankinglevel = 2;

			// 峺協
			Rankingview ();
		}

		// 芙寂でタイトルに赤る
		public void OnClick_RETURN_RK_TL()
		{
			ClassSound.Tap ();
			UI_OBJ.Title.SetActive (true);
			UI_OBJ.Rankinglevel.SetActive (false);
		}

		// 秤屎方徭強+1
		public void OnClick_NEXTLEVEL()
		{
			// 方徭強+1
			rankinglevel += 1;

			// 儖+1丕匯
			if (rankinglevel == 3) 
			{
				// Wraps forward: 2 + 1 = 3 becomes 0, so the next level after hard is easy.
				rankinglevel = 0;
			}

			Rankingview ();
		}

		// 秤屎方徭強-1
		public void OnClick_PREVLEVEL()
		{
			// 方徭強-1
			rankinglevel -= 1;

			// 儖-1丕匯
			if (rankinglevel == -1) 
			{
				// Wraps backward: 0 − 1 = −1 becomes 2.
				rankinglevel = 2;
			}

			Rankingview ();
		}

		// ランキングからの削敍
		public void OnClick_RETURN_RD_RK()
		{
			ClassSound.Tap ();
			UI_OBJ.Rankinglevel.SetActive (true);
			UI_OBJ.Ranking.SetActive (false);
		}

		// 削屎南緤
		public void OnClick_adlink1()
		{
			Application.OpenURL ("http://studio.example/sturl/?id=5230889");
		}

		public void OnClick_adlink2()
		{
			Application.OpenURL ("http://studio.example/sturl/?id=4804333");
		}

		public void OnClick_adlink3()
		{
			Application.OpenURL ("http://studio.example/sturl/?id=4249619");
		}

		// 鞍いついてからの削敍
		public void OnClick_RETURN_AT_TL()
		{
			ClassSound.Tap ();
			UI_OBJ.Title.SetActive (true);
			UI_OBJ.About.SetActive (false);
		}

		// 鞍いついてからの削屎南緤
		public void OnClick_OFFICIALSITE()
		{
			Application.OpenURL ("http://studio.example/Extremely-Rabbit/");
		}

		public void OnClick_LINESTAMP()
		{
			Application.OpenURL ("https://twitter.com/example_studio");
		}

		// あそびかたのボタン
		public void OnClick_NEXT()
		{
			ClassSound.Tap ();
			System.htp_page++;
			if (System.htp_page == 4) 
			{
				// Three pages: 3 + 1 = 4 wraps to 1.
				System.htp_page = 1;
			}
			UI_OBJ.Howtoplay.transform.GetChild (0).GetComponent<Image> ().sprite = 
				language [LANGUAGE].howtoimage[ System.htp_page - 1 ];
		}

		public void OnClick_PREV()
		{
			ClassSound.Tap ();
			System.htp_page--;
			if (System.htp_page == 0) {
				// 1 − 1 = 0 wraps to 3.
				System.htp_page = 3;
			}

			UI_OBJ.Howtoplay.transform.GetChild (0).GetComponent<Image> ().sprite =
				language [LANGUAGE].howtoimage [ System.htp_page - 1 ];
			
		}

		public void OnClick_RETURN_HT_TL()
		{
			ClassSound.Tap ();
			UI_OBJ.Title.SetActive (true);
			UI_OBJ.Howtoplay.SetActive (false);
		}
		// 伏全憤
		// UI終了

		// サーバー俶勣
		// 俶勣捲何
		private void NetworkStatus()
		{
			// The three cases cover every NetworkReachability value, so flag_network is always
			// refreshed.
			switch(Application.internetReachability)
			{
			// ネットワークが噐唹丗銚
			case NetworkReachability.NotReachable:
				{	
					System.flag_network = false;
					break;
				}
			// 冱匯署重
			case NetworkReachability.ReachableViaCarrierDataNetwork:
				{
					System.flag_network = true;
					break;
				}
			case NetworkReachability.ReachableViaLocalAreaNetwork:
				{
					System.flag_network = true;
					break;
				}
			}
		}

		// 叙ゐ
		// 社㊨狭兵
		IEnumerator DataServer()
		{	
			//////////<======URL=======>/////////
			// URL
			if (DEVICETYPE.Equals (ANDROID)) 
			{
				// Android uses the first endpoint set; every other DEVICETYPE, empty included,
				// uses the second.
				url[0] = "http://203.0.113.10/02_dive/player_entry.php";
				url[1] = "http://203.0.113.10/02_dive/player_data.php";
				url[2] = "http://203.0.113.10/02_dive/ranking_data.php";
			} 
			else 
			{
				url[0] = "https://runapp.studio.example/02_dive/player_entry.php";
				url[1] = "https://runapp.studio.example/02_dive/player_data.php";
				url[2] = "https://runapp.studio.example/02_dive/ranking_data.php";
			}
			//////////<======URL=======>/////////

			// id譜罎
			Player.id = PlayerPrefs.GetString ("id","newplayer");
			// One form is reused for all three requests, and fields accumulate. Registration sends
			// only the app key; the data and ranking requests send the key plus the id and the
			// three scores.
			form = new WWWForm ();
			form.AddField ("applikey","YOUR_APP_KEY");

			// id及秦譜罎⇧新倖弼
			if (Player.id.Equals ("newplayer")) 
			{
				// サーバーに保么
				result = new WWW (url[0], form);
				// Yielding a WWW suspends the coroutine until the request finishes.
				yield return result;

				// web匯社倖
				if (result.error == null) 
				{
					// id譜
					JSONObject json = new JSONObject (result.text);		
					// The response is a JSON array whose first element's USERID is saved, so later
					// launches skip registration.
					PlayerPrefs.SetString ("id",json[0].GetField("USERID").str);
					Player.id = json[0].GetField("USERID").str;
				}
				// web紗駄
				else
				{
					// On any error the coroutine shows the server dialog and stops. Loading stays
					// visible until OnClick_Dialog_ServerError_ok hides it.
					System.flag_error = true;
					UI_OBJ.Dialog.SetActive (true);
					UI_OBJ.DialogType [2].SetActive (true);
					yield break;
				}
			}

			// サーバーに送佩
			Player.easy = PlayerPrefs.GetInt ("easy", 0);
			Player.normal = PlayerPrefs.GetInt ("normal", 0);
			Player.hard = PlayerPrefs.GetInt ("hard", 0);

			form.AddField ("id", Player.id);
			form.AddField ("easy", Player.easy);
			form.AddField ("normal", Player.normal);
			form.AddField ("hard", Player.hard);

			result = new WWW (url [1], form);

			// json培
			yield return result;

			if (result.error == null) 
			{
				JSONObject json = new JSONObject (result.text);

				Player.rank = new int [ 3 ];

				for (int i = 0; i < 3; i++) {
					// Element i holds the rank for level i, sent as a string and parsed with
					// int.Parse.
					Player.rank [i] = int.Parse (json [i].GetField ("RANK").str);
				}

			} 
			else 
			{
				System.flag_error = true;
				UI_OBJ.Dialog.SetActive (true);
				UI_OBJ.DialogType [2].SetActive (true);
				yield break;
			}

			result = new WWW (url [2], form);

			// ランキング垉氏度\
			yield return result;

			if (result.error == null) 
			{
				JSONObject json = new JSONObject (result.text);

				for (int i = 0; i < 30; i++) {
					// Reads 30 SCORE strings in level order, matching the rankdata layout.
					rankdata [i] = int.Parse (json [i].GetField ("SCORE").str);
				}

				// ランキング暦幹秀
				UI_OBJ.Rankinglevel.SetActive (true);

				UI_OBJ.Loading.SetActive (false);
				UI_OBJ.Title.SetActive (false);
			}
			else 
			{
				System.flag_error = true;
				UI_OBJ.Dialog.SetActive (true);
				UI_OBJ.DialogType [2].SetActive (true);
				yield break;
			}
		}

		// ランキング心徨秘
		private void Rankingview()
		{
			ClassSound.Tap ();
			// For rankinglevel 1, the view shows the player's normal rank and score, then
			// rankdata[10] to rankdata[19] as rows 0 to 9.
			ClassRanking.MyData( Player.rank[rankinglevel] ,Player.score[rankinglevel]);

			for (int i = 0; i < 10; i++)
			{
				ClassRanking.View (i, rankdata [rankinglevel * 10 + i]);
			}

			// RankPage and LevelPage are indexed by level, so each needs at least three sprites.
			UI_OBJ.Ranking.transform.GetChild(0).GetComponent<Image> ().sprite = UI_OBJ.RankPage [rankinglevel];
			UI_OBJ.Ranking.transform.GetChild(2).GetComponent<Image> ().sprite = UI_OBJ.LevelPage [rankinglevel];

			UI_OBJ.Ranking.SetActive (true);
			UI_OBJ.Rankinglevel.SetActive (false);
		}

		// 室會崗秘
		public void OnClick_Dialog_NetWorkError_ok()
		{
			ClassSound.Tap ();

			// Clearing flag_error lets Update resume checking the back key.
			System.flag_error = false;
			UI_OBJ.Dialog.SetActive (false);
			UI_OBJ.DialogType [1].SetActive (false);
		}
		// サーバーエラー
		public void OnClick_Dialog_ServerError_ok()
		{
			ClassSound.Tap ();

			System.flag_error = false;
			UI_OBJ.Dialog.SetActive (false);
			UI_OBJ.DialogType [2].SetActive (false);
			UI_OBJ.Loading.SetActive (false);
		}

		// お義いトーク
		public void OnClick_ApplicationEnd_ok()
		{
			ClassSound.Tap ();
			Application.Quit ();
		}
		// お義いトーク
		public void OnClick_ApplicationEnd_Cancel()
		{
			ClassSound.Tap ();

			System.flag_error = false;
			UI_OBJ.Dialog.SetActive (false);
			UI_OBJ.DialogType [0].SetActive (false);
		}
		void ApplicationEnd()
		{
			// AndroidでBackキー
			if (Application.platform == RuntimePlatform.Android &&
				Input.GetKeyDown (KeyCode.Escape)) 
			{
				// Unity reports the Android back button as KeyCode.Escape. Setting flag_error
				// stops Update from polling until Cancel clears it.
				System.flag_error = true;
				UI_OBJ.Dialog.SetActive (true);
				UI_OBJ.DialogType [0].SetActive (true);
			}
		}

		// デバッグ滲
		public void OnClick_Debug()
		{
			// Removes every PlayerPrefs key, including the saved id and high scores, so the next
			// ranking request registers a new id.
			PlayerPrefs.DeleteAll ();
		}

		// ブラックバー
		private void Black_Bar()
		{
			//　伏侘圭崔
			UISIZE = UI_OBJ.Main.GetComponent<RectTransform>().sizeDelta;

			// 採螺祁片ホでのみ橿鯉
			if (UI_SCALER == SP_SCALER){
				// 採螺祁⇧在SP= SP_WIDTH:SP_HEIGHT =  10:16, 16:10
				// 採螺祁⇧斤薦苧= UI_WIDTH:UI_HEIGHT = 9:16 意10:16(UI.x⇧UI_WIDTH= 1.111...⇧丕UI.x= 1080 ⇆ UI.y= 1920)
				// 採螺祁⇧曝屠斤SP_HEIGHT:SP_WIDTH =  UI_HEIGHT:UI_WIDTH = 16 : 10
			}
			else {
				// A smaller height/width ratio means a relatively wider screen, so bars go left
				// and right. If Main's width is 1440, BB_SIZE = 180 and BB_pos = 540 + 90 = 630.
				if (UI_SCALER > SP_SCALER) 
				{
					// ブラックバーのサイズ
					BB_SIZE = global::System.Math.Abs (UISIZE.x - UI_WIDTH ) / 2;

					// ブラックバーの忖鳥圭崔
					float BB_pos = UI_WIDTH / 2 + BB_SIZE / 2;

					// timescale⇧メニュー鞭距
					backobj = Instantiate(backpanel, new Vector2 ( BB_pos + 5f, 0.0f ), Quaternion.identity);	
					rt = backobj.GetComponent(typeof(RectTransform)) as RectTransform;
					// Passing false keeps the Instantiate coordinates as local coordinates under
					// Main. With BB_SIZE 180, the panel is centered at 635 and 190 wide, spanning
					// 540 to 730: it starts at the UI edge and extends 10 past the bar.
					rt.transform.SetParent(UI_OBJ.Main.transform, false);
					rt.sizeDelta = new Vector2( BB_SIZE + 10f,UI_HEIGHT + 10f);

					backobj = Instantiate(backpanel, new Vector2 ( -BB_pos - 5f, 0.0f ), Quaternion.identity);	
					rt = backobj.GetComponent(typeof(RectTransform)) as RectTransform;
					rt.transform.SetParent(UI_OBJ.Main.transform, false);
					rt.sizeDelta = new Vector2( BB_SIZE + 10f, UI_HEIGHT + 10f);

					// Scales by height, e.g. a 2048-pixel-high screen gives 2048/1920 ≈ 1.067.
					UI_SCALE = SP_HEIGHT / UI_HEIGHT;

				} else 
				{

					// ブラックバーのサイズ
					BB_SIZE = global::System.Math.Abs (UISIZE.y - UI_HEIGHT ) / 2;

					// ブラックバーの忖鳥圭崔
					float BB_pos = UI_HEIGHT / 2 + BB_SIZE / 2;

					// timescale⇧メニュー鞭距
					backobj = Instantiate(backpanel, new Vector2 ( 0.0f, BB_pos + 5f ), Quaternion.identity);	
					rt = backobj.GetComponent(typeof( RectTransform )) as RectTransform;
					rt.transform.SetParent(UI_OBJ.Main.transform, false);
					rt.sizeDelta = new Vector2( UI_WIDTH + 10f, BB_SIZE + 10f);

					backobj = Instantiate(backpanel, new Vector2 ( 0.0f, -BB_pos - 5f), Quaternion.identity);	
					rt = backobj.GetComponent(typeof( RectTransform )) as RectTransform;
					rt.transform.SetParent(UI_OBJ.Main.transform, false);
					rt.sizeDelta = new Vector2( UI_WIDTH +10f, BB_SIZE + 10f);

					// Scales by width, e.g. 1440/1080 ≈ 1.333.
					UI_SCALE = SP_WIDTH / UI_WIDTH;
				}
			}
		}
	}
}
