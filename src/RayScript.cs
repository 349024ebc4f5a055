/*
 * Casts a 30-unit ray from cube on each unpaused frame. Hitting an object named showText briefly
 * shows slowDownText and raises the static SetAnim flag. With the tutorial preference at 1, that
 * flag shows a jumping hand image and nearly freezes time.
 */
using UnityEngine;

public class RayScript : MonoBehaviour {
	public GameObject cube;
	Ray ray;
	RaycastHit hit;

	public static bool SetAnim;
	public RectTransform handImg;
	float startPoint;
	bool once;
	bool doOnce;
	bool isShowText;
	public static bool isDown;
	public GameObject slowDownText;
	Animation anim;
	void Start() {
		anim = slowDownText.GetComponent<Animation>();
		anim["startAnim"].speed = 2;
		once = true;
		SetAnim = false;
		startPoint = handImg.localPosition.y;
	}
	// Update is called once per frame
	void Update () {
	

		if(!Pause.isPause) {
			Debug.DrawRay (cube.transform.position, cube.transform.forward * 30, Color.green);
			if (Physics.Raycast (cube.transform.position, cube.transform.forward, out hit, 30)) {
				
				// once blocks retriggering until boolTrue re-arms it after the Invoke delay.
				if(hit.collider.gameObject.name == "showText" && once) {
					Invoke ("boolTrue", 3f);
					
					SetAnim = true;
					once = false;
				}
				if(hit.collider.gameObject.name == "showText") {
					
					isShowText = true;
				}
			}
			
			if(SetAnim) {
				
				if(PlayerPrefs.GetInt ("tutorial")==1) {
					isDown = true;
					handImg.gameObject.SetActive (true);
					if(isDown)
						MoveDown ();
					
					// A scale of 0.005 runs game time at half a percent of normal; the else branch
					// restores 1.
					Time.timeScale=0.005f;
				}
	  		}
			else if(!SetAnim) {
				
				handImg.gameObject.SetActive (false);
				Time.timeScale = 1f;
			}
			
			if(isShowText) {
				
				doOnce = true;
				if(doOnce) {
					slowDownText.SetActive(true);
					Invoke ("textOff", 1.4085f);
					doOnce = false; 
				}
				isShowText = false;
			}
			
		}
	}
	void textOff()
	{
		slowDownText.SetActive (false);

	}

	void MoveDown()
	{
		// Shifts the hand by this object's local y minus 5.5; reset then puts it back at the y
		// saved in Start.
		handImg.localPosition += new Vector3(0,transform.localPosition.y - 5.5f,0);
		Invoke ("reset", 0.012f);
	}
	void reset() {
		Vector3 temp = handImg.localPosition;
		temp.y = startPoint;
		handImg.localPosition = temp;
	}

	void boolTrue() {
		once = true;
	}
}
