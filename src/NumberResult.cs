/*
 * Draws the result screen: a level sprite and four five-digit score fields (score, bonus, jackpot,
 * total) chosen by string. View hides all five digit children, then reactivates only as many as
 * the score needs, so a zero shows a single 0 digit. ScoreRoll fills every child with random
 * digits for a spinning look. NumberData is fetched in Start, so no call may come before it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberResult : MonoBehaviour {
	
	// リザルト画面の各パーツのオブジェクトを入れる箱
	public GameObject OBJ_number;

	// リザルト画面の各部分のオブジェクトを入れる箱
	[System.Serializable]
	public struct RESULT{
		public GameObject SCORE;		// レベルによる獲得スコア
		public GameObject BONUS;		// ボーナススコア
		public GameObject JACKPOT;		// ジャックポットスコア
		public GameObject TOTALSCORE;	// スコア合計
		public GameObject BUTTON;		// メニューに戻るボタン
	}
	public RESULT ResultObject;

	private GameObject OBJ;

	// リザルト画面のレベル
	public GameObject LEVEL;

	// リザルト画面の各部分の画像を入れる箱
	private NumberData Class_Number;

	// リザルト画面のレベルで表示する画像を入れる箱
	public Sprite[] level;

	void Start() {
		Class_Number = OBJ_number.GetComponent<NumberData> ();
	}

	// リザルト画面 レベル表示
	public void LevelView(int lv) {
		// lv is 1-based: level 1 shows level[0].
		LEVEL.GetComponent<Image> ().sprite = level [lv-1];
	}

	// リザルト画面 スコア表示
	public void View(string str, int score){

		// スコアごとに表示するオブジェクトを選ぶ
		if (str.Equals("score")){
			OBJ = ResultObject.SCORE;
		} else if (str.Equals("bonus")) {
			OBJ = ResultObject.BONUS;
		} else if (str.Equals("jackpot")) {
			OBJ = ResultObject.JACKPOT;
		} else if (str.Equals("totalscore")) {
			OBJ = ResultObject.TOTALSCORE;
		} 

		// 非アクティブにして初期状態に戻す
		for (int i = 0; i < 5; i++) {
			OBJ.transform.GetChild (i).gameObject.SetActive (false);
		}

		// rank表示 1~5桁
		if (score < 10) {
			ImageLoad (OBJ, score, 1);

		} else if (score < 100) {
			ImageLoad (OBJ, score, 2);

		} else if (score < 1000) {
			ImageLoad (OBJ, score, 3);

		} else if (score < 10000) {
			ImageLoad (OBJ, score, 4);

		} else if (score < 100000) {
			ImageLoad (OBJ, score, 5);

		} else {
			ImageLoad (OBJ, 99999, 5);
		}
	}

	// リザルト画面 スコアの画像を切り替える
	private void ImageLoad(GameObject obj, int score, int num) {
		for (int i = 0; i < num; i++) {
			if(!obj.transform.GetChild(i).gameObject.activeSelf) {
				obj.transform.GetChild(i).gameObject.SetActive(true);
			}
			// Child i gets the 10^i digit; for 4021 with num 4, children 0 to 3 show 1, 2, 0 and
			// 4.
			obj.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = Class_Number.Number.score[(int)(score/Mathf.Pow(10,i))%10];
		}
	}

	// リザルト画面 スコア数字回転　移動中止まり
	public void ScoreRoll(string str){

		// スコアごとに表示するオブジェクトを選ぶ
		if (str.Equals("score")){
			OBJ = ResultObject.SCORE;
		} else if (str.Equals("bonus")) {
			OBJ = ResultObject.BONUS;
		} else if (str.Equals("jackpot")) {
			OBJ = ResultObject.JACKPOT;
		} else if (str.Equals("totalscore")) {
			OBJ = ResultObject.TOTALSCORE;
		} 

		// Active state is not touched, so only the digits left active by an earlier View are seen
		// rolling.
		for (int i = 0; i < 5; i++) {
			OBJ.transform.GetChild (i).gameObject.GetComponent<Image> ().sprite = Class_Number.Number.score [Random.Range(0,10)];
		}
	}
}
