/*
 * Fades a white overlay while the static flag is set, at 5 alpha per second, and clears flag when
 * the fade is done.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeStage : MonoBehaviour {

	// フェードインかフェードアウト判定
	public static readonly int FADEIN = 1;
	/// <summary>
	/// FADEOUT is left at 0. A controllerfade equal to it raises alpha, and any other value, FADEIN
	/// included, lowers it.
	/// </summary>
	public static readonly int FADEOUT;

	public GameObject window;

	public static bool flag;

	public static int controllerfade;

	private float alfa;

	void Update() {
		if(flag){
			if (controllerfade == FADEOUT) {
				if (alfa < 1) {
					alfa += 5f * Time.deltaTime;
					window.GetComponent<Image> ().color = new Color (255, 255, 255, alfa);
				} else {
					window.GetComponent<Image> ().color = new Color (255, 255, 255, 1);
					flag = false;
				}
			} else {
				if (alfa > 0) {
					alfa -= 5f * Time.deltaTime;
					window.GetComponent<Image> ().color = new Color (255, 255, 255, alfa);
				} else {
					window.GetComponent<Image> ().color = new Color (255, 255, 255, 0);
					flag = false;
				}
			}
		}
	}
}
