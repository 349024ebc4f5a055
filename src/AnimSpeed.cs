/*
 * Keeps the screen awake, starts the default clip delay seconds in, and plays cart5 at 15% speed.
 */
using UnityEngine;

public class AnimSpeed : MonoBehaviour {

	public float delay;
	public AnimationClip animator;
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = delay;
		GetComponent<Animation>()["cart5"].speed = 0.15f;
	}
}
