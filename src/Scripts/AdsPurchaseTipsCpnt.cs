/*
 * Fades a UI Text in from transparent, holds it at full opacity for existTime seconds, fades it
 * out, then deactivates the object; OnEnable resets the state so each activation replays this.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsPurchaseTipsCpnt : MonoBehaviour {

	private float existTimer;

	private Text text;

	private float existTime = 0.3f;
	private float dissolveSpeed = 2.0f;

	private bool isVanishing;

	void OnEnable () {

		if (text == null) {
			text = GetComponent<Text> ();
		}

		existTimer = existTime;

		Color cor = text.color;
		cor.a = 0;
		text.color = cor;

		isVanishing = false;
	}

	// Update is called once per frame
	void Update () {

		Color cor = text.color;

		if (isVanishing) {
			cor.a -= dissolveSpeed * Time.deltaTime;
			text.color = cor;

			if (text.color.a <= 0) {
				gameObject.SetActive (false);
			}

		} else {
			cor.a += dissolveSpeed * Time.deltaTime;
			text.color = cor;

			if (text.color.a >= 1) {

				// The hold countdown starts only once alpha reaches 1, so with dissolveSpeed 2 the
				// fade-in first takes 0.5 seconds.
				existTimer -= Time.deltaTime;

				if (existTimer < 0) {
					isVanishing = true;
				}
			}
		}


	}
}
