/*
 * Draws a ranking list and the player's own rank and score as rows of five digit sprites. Load
 * must be called before View or MyData to fetch NumberData. View writes one list row selected by
 * rank, MyData writes the player's rows, and both show only the digits the number needs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ranking : MonoBehaviour {

	public GameObject OBJ_number;
	private GameObject OBJ;

	[System.Serializable]
	public struct RANKINGDATA {
		public GameObject MYRANK;	// 自分の順位
		public GameObject MYSCORE;	// 自分のスコア
		public GameObject[] RANK;	// 一覧1位〜10位まで
	}
	public RANKINGDATA RankingData;

	// ランキング画面の各部分の画像を入れる箱
	private NumberData Class_Number;

	public void Load() {
		Class_Number = OBJ_number.GetComponent<NumberData> ();
	}

	public void View(int rank, int score) {
		// rank is a direct index into RANK, so the first row is rank 0.
		OBJ = RankingData.RANK [rank];

		// 非アクティブにして初期状態に戻す
		for (int i = 0; i < 5; i++) {
			OBJ.transform.GetChild (i).gameObject.SetActive (false);
		}

		// A zero score lights all five children with sprite 10 instead of a single digit.
		if (score == 0) {
			ImageLoad (OBJ, score, 5);

		} else if (score < 10) {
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

	// 自分の順位
	public void MyData(int rank, int score) {
			for (int i = 0; i < 5; i++) {
				// Digit i of rank shows only once rank reaches 10^i. For 123, children 0 to 2 show
				// 3, 2 and 1 while children 3 and 4 hide; rank 0 hides every child.
				if (rank >= Mathf.Pow (10, i)) {
					RankingData.MYRANK.transform.GetChild (i).gameObject.SetActive (true);
					RankingData.MYRANK.transform.GetChild (i).gameObject.GetComponent<Image> ().sprite = Class_Number.Number.score [(int)(rank / Mathf.Pow (10, i)) % 10];
				} else {
					RankingData.MYRANK.transform.GetChild (i).gameObject.SetActive (false);
				}

				// Digit i shows once score reaches 10^i; the ones digit shows for any non-negative
				// score.
				if (score >= (i == 0 ? 0 : Mathf.Pow (10, i))) {
					RankingData.MYSCORE.transform.GetChild (i).gameObject.SetActive (true);
					RankingData.MYSCORE.transform.GetChild (i).gameObject.GetComponent<Image> ().sprite = Class_Number.Number.score [(int)(score / Mathf.Pow (10, i)) % 10];
				} else {
					RankingData.MYSCORE.transform.GetChild (i).gameObject.SetActive (false);
				}
			}
	}

	/// <summary>
	/// Children past num stay hidden, as View's reset left them.
	/// </summary>
	private void ImageLoad(GameObject OBJ, int score, int num) {
		for (int i = 0; i < num; i++) {
			if (!OBJ.transform.GetChild (i).gameObject.activeSelf) {
				OBJ.transform.GetChild (i).gameObject.SetActive (true);
			}
			if (score == 0) {
				OBJ.transform.GetChild (i).gameObject.GetComponent<Image> ().sprite = Class_Number.Number.score [10];
			} else {
				OBJ.transform.GetChild (i).gameObject.GetComponent<Image> ().sprite = Class_Number.Number.score [(int)(score / Mathf.Pow (10, i)) % 10];
			}
		}
	}
}
