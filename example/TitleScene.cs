// The builder of the scene Title: the objects and fields that ControllerTitle, NumberHiScore, Ranking,
// FadeTitle, ControllerSound and AdMob look up, as Unity's inspector would have set them.
using System.Linq;
using BelviMex;
using UnityEngine;

public static class TitleScene
{
	public static void Build()
	{
		GameObject numbers = Make.Numbers();
		GameObject eventsystem = Make.Obj("EventSystem");
		// Inactive, so backpanel under it is never active in the hierarchy.
		GameObject prefabs = Make.Obj("Prefabs", null, false);
		GameObject main = Make.Canvas("UI_Main");
		ControllerTitle title = main.AddComponent<ControllerTitle>();
		title.eventsystem = eventsystem;
		title.SoundOBJ = Make.Sound();
		// The AudioSource as the inspector set it: the title clip, looping, played on awake.
		AudioSource music = title.SoundOBJ.GetComponent<AudioSource>();
		music.clip = title.SoundOBJ.GetComponent<ControllerSound>().title;
		music.loop = true;
		music.Play();
		title.AdMobOBJ = Make.Obj("AdMobOBJ", null, true, typeof(AdMob));
		title.backpanel = Make.Image("backpanel", prefabs, "black");

		ControllerTitle.UIOBJECT ui = new ControllerTitle.UIOBJECT { Main = main };
		ui.Title = Make.Obj("Title", main);
		Make.Image("TitleImage", ui.Title, "title");

		// Hidden at start, as are Rankinglevel, Ranking, About, Howtoplay, Loading, Dialog and the
		// fade.
		ui.Level = Make.Obj("Level", main, false, typeof(NumberHiScore));
		NumberHiScore hiScore = ui.Level.GetComponent<NumberHiScore>();
		hiScore.OBJ_number = numbers;
		hiScore.HiScoreObject.EASY = Make.Digits("EASY", ui.Level);
		hiScore.HiScoreObject.NORMAL = Make.Digits("NORMAL", ui.Level);
		hiScore.HiScoreObject.HARD = Make.Digits("HARD", ui.Level);

		ui.Rankinglevel = Make.Obj("Rankinglevel", main, false);
		ui.Ranking = Make.Obj("Ranking", main, false, typeof(Ranking));
		Make.Image("RankPage", ui.Ranking, "rankpage1");
		Make.Image("RankingTitle", ui.Ranking, "ranking");
		Make.Image("LevelPage", ui.Ranking, "levelpage1");
		Ranking ranking = ui.Ranking.GetComponent<Ranking>();
		ranking.OBJ_number = numbers;
		ranking.RankingData.MYRANK = Make.Digits("MYRANK", ui.Ranking);
		ranking.RankingData.MYSCORE = Make.Digits("MYSCORE", ui.Ranking);
		// Ten rows, RANK1 to RANK10, beside MYRANK and MYSCORE.
		ranking.RankingData.RANK = Enumerable.Range(1, 10).Select(i => Make.Digits("RANK" + i, ui.Ranking)).ToArray();
		ui.RankPage = Make.Sprites("rankpage", 3);
		ui.LevelPage = Make.Sprites("levelpage", 3);

		ui.About = Make.Obj("About", main, false);
		Make.Image("AboutImage", ui.About, "about");
		ui.Howtoplay = Make.Obj("Howtoplay", main, false);
		Make.Image("HowtoImage", ui.Howtoplay, "howto1");
		ui.Loading = Make.Image("Loading", main, "loading", false);
		ui.Dialog = Make.Obj("Dialog", main, false);
		// One order for the three dialogs: DialogType and each language's dialogimage are both
		// built from it, so their indices match.
		string[] dialogs = { "quit", "networkerror", "servererror" };
		ui.DialogType = dialogs.Select(d => Make.Obj("Dialog_" + d, ui.Dialog, false)).ToArray();
		for (int i = 0; i < 3; i++)
		{
			Make.Image("DialogImage", ui.DialogType[i], "dialog_" + dialogs[i]);
		}
		ui.Fade = Make.Fade<FadeTitle>("Fade", main, false);
		title.UI_OBJ = ui;

		// Index 0 is Japanese with plain sprite names, and index 1 is Korean with _ko appended, as
		// in title_ko.
		title.language = new[] { "", "_ko" }.Select(suffix => new ControllerTitle.languageStatus
		{
			languagename = suffix == "" ? "Japanese" : "Korean",
			titleimage = new Sprite("title" + suffix),
			aboutimage = new Sprite("about" + suffix),
			rankingimage = new Sprite("ranking" + suffix),
			howtoimage = Make.Sprites("howto", 3, suffix),
			dialogimage = dialogs.Select(d => new Sprite("dialog_" + d + suffix)).ToArray(),
		}).ToArray();
	}
}
