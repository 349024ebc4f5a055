/*
 * Starts the default animation clip delay seconds in, 30 unless overridden.
 */
using UnityEngine;

public class AnimationDelay : MonoBehaviour {

	public float delay = 30.0f;

	// Use this for initialization
	void Start () {
		GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = delay;
	}
}
