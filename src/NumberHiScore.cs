/*
 * Shows a high score as digit sprites under the object for the chosen difficulty. Load must run
 * before View, which picks a digit count from the size of the score and passes it to ImageLoad.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberHiScore : MonoBehaviour {

	public GameObject OBJ_number;

	private GameObject OBJ;

	[System.Serializable]
	public struct HISCORE {
		public GameObject EASY;
		public GameObject NORMAL;
		public GameObject HARD;
	}
	public HISCORE HiScoreObject;

	private NumberData Class_Number;

	public void Load() {
		Class_Number = OBJ_number.GetComponent<NumberData> ();
	}

	public void View(string str, int score) {

		// Only "easy", "noraml" and "hard" match; any other string keeps the OBJ chosen earlier.
		if (str.Equals ("easy")) {
			OBJ = HiScoreObject.EASY;
		} else if (str.Equals ("noraml")) {
			OBJ = HiScoreObject.NORMAL;
		} else if (str.Equals ("hard")) {
			OBJ = HiScoreObject.HARD;
		} 

		// A zero fills all five children with sprite 10, and scores above 99999 are capped at
		// 99999.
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

	/// <summary>
	/// Child i shows the 10^i digit: for 345, children 0, 1 and 2 get 5, 4 and 3. Children past num
	/// are left as they were.
	/// </summary>
	private void ImageLoad(GameObject obj, int score, int num) {
		for (int i = 0; i < num; i++) {
			if (!obj.transform.GetChild (i).gameObject.activeSelf) {
				obj.transform.GetChild (i).gameObject.SetActive (true);
			}
			if (score == 0) {
				obj.transform.GetChild (i).gameObject.GetComponent<Image> ().sprite = Class_Number.Number.score [10];
			} else {
				obj.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = Class_Number.Number.score [(int)(score / Mathf.Pow (10, i)) % 10];
			}
		}
	}
}
