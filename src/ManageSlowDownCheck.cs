/*
 * Shows StopPoint only when the saved Level is 4 or more; a missing key reads 0.
 */
using UnityEngine;

public class ManageSlowDownCheck : MonoBehaviour {
	public GameObject StopPoint;

	void Start () {
		if (PlayerPrefs.GetInt ("Level") < 4) {
			StopPoint.SetActive (false);
		} else {
			StopPoint.SetActive (true);
		}
	}

	void Update () {
		
	}
}
