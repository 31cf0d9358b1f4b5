/*
 * Holds the digit sprites, indexed 0 to 9 by digit, with index 10 used for zero scores.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberData : MonoBehaviour {

	[System.Serializable]
	public struct NUMBER {

		//リザルト画面
		//スコア
		public Sprite[] score;
	}

	//リザルト画面の各部分の画像を入れる箱
	public NUMBER Number;
}
