/*
 * Chooses which of six cameras renders. Start turns off all but the first, which stays on only in
 * the snowView level. The static crowdwalk flag later turns it on once, switchCameras picks a
 * different random one, and the static cartDestroy.slwdown flag locks the view to the sixth.
 */
using UnityEngine;

public class CamSwap : MonoBehaviour {

	[SerializeField]
	public GameObject[] cameras = new GameObject[6];
	
	int keyNum;
	public AudioClip deathSound;
	public AudioClip ambSound;
	AudioSource audio;
	bool playOnce;
	int LastSaved;
	// Use this for initialization

	void Start () {
		playOnce = true;
		audio = transform.GetComponent<AudioSource>();
		keyNum = 0;
		if(Application.loadedLevelName.Equals("snowView")) {
			cameras[0].GetComponent<Camera>().enabled = true; 
		}else {
			cameras[0].GetComponent<Camera> ().enabled = false;
		}
		cameras[1].GetComponent<Camera>().enabled = false;
		cameras[2].GetComponent<Camera>().enabled = false;
		cameras[3].GetComponent<Camera> ().enabled = false;
		cameras[4].GetComponent<Camera>().enabled = false;
		cameras[5].GetComponent<Camera>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(crowdwalk.CameraOn) {
			cameras[0].GetComponent<Camera>().enabled = true;
			crowdwalk.CameraOn = false;
		}


		if(cartDestroy.slwdown) {
			// playOnce stops the death sound from restarting each frame while slwdown stays true,
			// and the ambient clip follows half a second later.
			if(playOnce)
			{
				audio.PlayOneShot(deathSound);
				Invoke("playSound",.5f);
				playOnce = false;
			}
			
			cameras[0].GetComponent<Camera>().enabled = false;
			cameras[1].GetComponent<Camera>().enabled = false;
			cameras[2].GetComponent<Camera>().enabled = false;
			cameras[3].GetComponent<Camera>().enabled = false;
			cameras[4].GetComponent<Camera>().enabled = false;
			cameras[5].GetComponent<Camera>().enabled = true;
		}
	}
	private void playSound()
	{
		audio.PlayOneShot(ambSound);
	}
	public void switchCameras()
	{
		LastSaved = keyNum;

		// The integer overload of Random.Range excludes 4, so keyNum is 0 to 3, and the loop
		// redraws until it differs from the last pick.
		do{
			keyNum = Random.Range(0,4);
		}while(keyNum == LastSaved);

		for(int i = 0; i < cameras.Length-1; i++)
		{
			if(cameras[i] != null && keyNum != i)
			{
				cameras[i].GetComponent<Camera>().enabled = false;
			}else{
				cameras[i].GetComponent<Camera>().enabled = true;
			}
		}
	}
}
