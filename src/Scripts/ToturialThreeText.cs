/*
 * Fades a UI Text in from transparent at dissolveSpeed alpha per second. Once vanishing is enabled
 * and the text is fully opaque, it holds for stableTime seconds, then fades out and destroys its
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToturialThreeText : MonoBehaviour {

	private Text text;

	private bool isVanishing = false;
	private bool canVanish = false;

	private float dissolveSpeed = 0.7f;
	private float stableTime = 1.0f;

	// Use this for initialization
	void Start () {

		text = GetComponent<Text> ();

		Color cor = text.color;

		cor.a = 0;

		text.color = cor;

	}

	// Update is called once per frame
	void Update () {

		Color cor = text.color;

		if (canVanish) {
			if (isVanishing) {

				cor.a -= dissolveSpeed * Time.deltaTime;
				text.color = cor;

				if (text.color.a <= 0) {
					Destroy (gameObject);
				}

			} else {
				cor.a += dissolveSpeed * Time.deltaTime;
				text.color = cor;

				if (text.color.a >= 1) {
					cor.a = 1;
					text.color = cor;
					stableTime -= Time.deltaTime;

					if (stableTime < 0) {
						isVanishing = true;
					}
				}
			}
		} else {
			cor.a += dissolveSpeed * Time.deltaTime;
			text.color = cor;

			if (text.color.a >= 1) {
				cor.a = 1;
				text.color = cor;
			}
		}


	}

	public void SetVanishable(bool vanishable) {
		canVanish = vanishable;
	}

	/// <summary>
	/// stableTime only counts down while vanishing is enabled and alpha is full. With speed 0.5 and
	/// stableTime 1, the text takes about 2 s to fade in, holds 1 s and fades out over 2 s.
	/// </summary>
	public void SetTimeVariable(float dissolveSpeed, float stableTime) {
		this.dissolveSpeed = dissolveSpeed;
		this.stableTime = stableTime;
	}
}
