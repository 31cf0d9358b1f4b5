/*
 * Shows the in-game score with the OBJ_score digit objects, where element 0 is the ones digit.
 * Start caches NumberData; View picks how many digits to draw and caps the score at 99999;
 * ScoreRoll randomizes all five sprites.
 */
using UnityEngine;

public class NumberScore : MonoBehaviour {

	// スコア表示画像 数字
	public GameObject OBJ_number;

	// 表示・予期のスコアの桁数
	public GameObject[] OBJ_score;

	// スコア数字のスプライト
	private NumberData Class_Number;

	void Start() {
		Class_Number = OBJ_number.GetComponent<NumberData> ();
	}

	// ゲーム内 スコアの画像を切り替える
	public void View(int score){
		if (score < 10) {
			ImageLoad (score, 1);

		} else if (score < 100) {
			ImageLoad (score, 2);

		} else if (score < 1000) {
			ImageLoad (score, 3);

		} else if (score < 10000) {
			ImageLoad (score, 4);

		} else if (score < 100000) {
			ImageLoad (score, 5);

		} else {
			ImageLoad (99999, 5);
		}
	}

	// ゲーム内 スコアの画像を切り替え
	private void ImageLoad(int score, int num) {
		// スコア0だけ特別に１桁目だけ表示
		if (score == 0) {
			OBJ_score [0].SetActive (true);
			OBJ_score [0].GetComponent<UnityEngine.UI.Image> ().sprite = Class_Number.Number.score[10];
		} else {
			// 0以上
			for (int i = 0; i < num; i++) {
				if (!OBJ_score[i].activeSelf) {
					OBJ_score [i].SetActive (true);
				}
				
				// For 250 with num 3, elements 0, 1 and 2 get 0, 5 and 2; elements past num are
				// not hidden.
				OBJ_score[i].GetComponent<UnityEngine.UI.Image>().sprite = Class_Number.Number.score[(int)(score/Mathf.Pow(10,i))%10];
			}
		}
	}


	// リザルト画面前ロード中　スコア表示　数字回転
	public void ScoreRoll(){
		for (int i = 0; i < 5; i++) {
			OBJ_score[i].GetComponent<UnityEngine.UI.Image>().sprite = Class_Number.Number.score[Random.Range(0,10)];
		}
	}
}
