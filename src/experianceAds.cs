/*
 * Waits two seconds after start, then asks the assigned CallAdManager to run call_Vast3D.
 */
using UnityEngine;
using System.Collections;

public class experianceAds : MonoBehaviour {
	
	public CallAdManager myObj;

	void Start() {
		
		StartCoroutine("waitTime");

	}

	IEnumerator waitTime() {

		yield return new WaitForSeconds(2);

		myObj.call_Vast3D();

	}
	
}
