/*
 * Shows the player's score in up to seven digit slots and the rank in up to four, filling each
 * from the ones place. Zero or out-of-range values fall back to full rows of sprite 10 or nines.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingMyData : MonoBehaviour {

	public GameObject[] rankobj;
	public GameObject[] scoreobj;

	public Sprite[] numimage;
	
	public void View(int rank, int score) {

		for (int i = 0; i < 7; i++) {
			scoreobj [i].SetActive (false);
		}

		if (score == 0) {
			ImageScore (0, 7);
		} else if (score < 10) {
			ImageScore (score, 1);
		} else if (score < 100) {
			ImageScore (score, 2);
		} else if (score < 1000) {
			ImageScore (score, 3);
		} else if (score < 10000) {
			ImageScore (score, 4);
		} else if (score < 100000) {
			ImageScore (score, 5);
		} else if (score < 1000000) {
			ImageScore (score, 6);
		} else if (score < 10000000) {
			ImageScore (score, 7);
		} else {
			ImageScore (9999999, 7);
		}

		// Slot 0 is never hidden here because every branch below draws at least one rank digit.
		for (int i = 1; i < 4; i++) {
			rankobj [i].SetActive (false);
		}

		// The rank row falls back to four sprite-10 slots when the score, not the rank, is zero.
		if (score == 0) {
			ImageRank (0, 4, 63);
		} else if (rank < 10) {
			ImageRank (rank, 1, 0);
		} else if (rank < 100) {
			ImageRank (rank, 2, 21);
		} else if (rank < 1000) {
			ImageRank (rank, 3, 42);
		} else if (rank < 10000) {
			ImageRank (rank, 4, 63);
		} else {
			ImageRank (0, 4, 63);
		}
	}

	private void ImageScore(int score, int num) {
		for (int j = 0; j < num; j++) {
			if (!scoreobj [j].activeSelf) {
				scoreobj [j].SetActive (true);
			}

			if (score == 0) {
				scoreobj [j].GetComponent<Image>().sprite = numimage [10];
			} else {
				scoreobj [j].GetComponent<Image>().sprite = numimage [(int)(score / Mathf.Pow (10, j)) % 10];
			}
		}
	}

	private void ImageRank(int rank, int num, int pos) {
		for (int i = 0; i < num; i++) {

			if(!rankobj[i].activeSelf) {
				rankobj[i].SetActive(true);
			}

			if (rank == 0) {
				rankobj [i].GetComponent<Image> ().sprite = numimage [10];
			} else {
				rankobj [i].GetComponent<Image> ().sprite = numimage [(int)(rank / Mathf.Pow (10, i)) % 10];
			}

			RectTransform rankrect = rankobj[i].GetComponent<RectTransform>();                             //UIを取得
			// x = -243 + pos - 42*i, and pos grows by 21 for each extra digit, so the row stays
			// centred on -243. Rank 57 (pos 21) puts the ones at -222 and the tens at -264.
			rankrect.localPosition = new Vector3(-243+(pos-42*i) , -5, 0);                          //X,Y,Zで移動
		}
	}
}
