/*
 * Each frame, replays the wave clip while startAnim is set and the sit clip while stpAnim is set;
 * Start clears both static flags.
 */
using UnityEngine;
using UnityEngine.UI;
public class Destroye : MonoBehaviour {

	public AnimationClip waveAnimation;
	public AnimationClip SitAnimation;
	public Slider Slider;
	public static bool startAnim;
	public static bool stpAnim;
	public static bool callFrOnce;
	// Use this for initialization
	void Start () {
		startAnim = false;
		stpAnim = false;
		callFrOnce= true;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(startAnim) {
			GetComponent<Animation>().Play(waveAnimation.name,PlayMode.StopAll);
		}
		// This check runs after the wave check, so the sit clip wins when both flags are set.
		if(stpAnim) {
			GetComponent<Animation>().Play(SitAnimation.name,PlayMode.StopAll);
		}
	}
}
