/*
 * Raises the black overlay's alpha at 1.5 per second, reaching 1 after about 0.67 s. Meanwhile a
 * randomly chosen face shrinks from scale 8 at 12 per second, and PlayGame loads 2 seconds after
 * Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FadePlayGame : MonoBehaviour {

	public GameObject window;

	public GameObject face;

	public Sprite[] faceimage;

	public static float alfa;

	private float size = 8.0f;
	private float SceneFD_time = 2;

	void Start() {
		alfa = 0;

		face.GetComponent<Image>().sprite = faceimage[Random.Range(0,10)];
	}

	void Update() {

		SceneFD_time -= Time.deltaTime;

		if (alfa < 1) {
			alfa += 1.5f*Time.deltaTime;
		}
		
		if (size > 0) {
			size -= 12f*Time.deltaTime;
		}

		window.GetComponent<Image> ().color = new Color (0, 0, 0, alfa);

		face.transform.localScale = new Vector3 (size, size, 1f);

		if (SceneFD_time < 0) {
			SceneManager.LoadScene("PlayGame");
		}
	}
}
