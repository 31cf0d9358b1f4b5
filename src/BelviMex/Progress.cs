/*
 * Mirrors ControllerGame.PlayerStatus.Y on a slider: the Y read at Start sets the maximum, and
 * each frame copies Y into the value.
 */
using UnityEngine;

namespace BelviMex {
	public class Progress : MonoBehaviour {
		public GameObject scaleobj;

		private UnityEngine.UI.Slider _slider;

		private ControllerGame class_game;

		void Start() {
			class_game = GetComponent<ControllerGame> ();

			_slider = scaleobj.GetComponent <UnityEngine.UI.Slider> ();
			_slider.maxValue = class_game.PlayerStatus.Y;
		}

		void Update() {
			_slider.value = class_game.PlayerStatus.Y;
		}
	}
}
