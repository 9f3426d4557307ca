/*
 * Rocks the object back and forth around its local z axis at rotateSpeed degrees per second,
 * reversing direction once the tilt passes 20 degrees either way.
 */
using UnityEngine;

public class BtnRateRotateCpnt : MonoBehaviour {

	bool rotateToLeft = true;

	float rotateSpeed = 60.0f;

	// Update is called once per frame
	void Update () {

		if (rotateToLeft) {

			Debug.Log ("Left");

			Vector3 eulerAngle = transform.localEulerAngles;

			eulerAngle.z += rotateSpeed * Time.deltaTime;

			transform.localEulerAngles = eulerAngle;

		} else {

			Debug.Log ("Right");

			Vector3 eulerAngle = transform.localEulerAngles;

			eulerAngle.z -= rotateSpeed * Time.deltaTime;

			transform.localEulerAngles = eulerAngle;

		}

		// localEulerAngles reports z in [0, 360), so a -25 degree tilt reads as 335; splitting at
		// 180 separates a left tilt past 20 from a right tilt below 340.
		if (transform.localEulerAngles.z > 20 && transform.localEulerAngles.z < 180) {
			{
				rotateToLeft = false;
			}
		} else if (transform.localEulerAngles.z < 340 && transform.localEulerAngles.z > 180) {
			rotateToLeft = true;
		}

	}
}
