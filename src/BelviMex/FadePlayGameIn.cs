/*
 * Fades a black overlay from opaque toward clear at one alpha per second. Once 1.5 seconds have
 * passed, it sets ControllerGame.flag_scene to COUNTDOWN on every later frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace BelviMex {
	public class FadePlayGameIn : MonoBehaviour {

		public GameObject window;

		private float alfa;

		private float SceneFD_time = 1.5f;

		void Start() {
			alfa = 1f;
		}

		void Update() {

			SceneFD_time -= Time.deltaTime;

			if (alfa > 0) {
				alfa -= Time.deltaTime;
			}
		

			window.GetComponent<Image> ().color = new Color (0, 0, 0, alfa);

			// フェードアウト後にゲーム処理開始
			if (SceneFD_time < 0) {
				ControllerGame.flag_scene = ControllerGame.COUNTDOWN;
			}
		}
	}
}
