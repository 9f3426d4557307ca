/*
 * Hooks StartVanish to the current running panel's labelEvent, which plays BonusAnim and marks the
 * label as dying; DestroyMe unsubscribes and destroys the object.
 */
using UnityEngine;

public class LabelCpnt : MonoBehaviour {

	public LabelType type;

	public bool isDying;

	// Use this for initialization
	void Start () {

		if (UIMgr.curPanel.GetComponent<RunningPanelCpnt> ()) {
			UIMgr.curPanel.GetComponent<RunningPanelCpnt>().labelEvent += StartVanish;
		}
	}

	public void StartVanish() {

		GetComponent<Animator> ().Play ("BonusAnim");

		isDying = true;
	}

	void DestroyMe() {

		// Unsubscribing first keeps the panel's event from holding a handler for a destroyed
		// object.
		UIMgr.curPanel.GetComponent<RunningPanelCpnt> ().labelEvent -= StartVanish;

		Destroy (gameObject);
	}
}
