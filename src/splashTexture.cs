/*
 * Restores normal time so its one-second Invoke fires, then opens the main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class splashTexture : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		Invoke ("loadScene", 1f);
	}

	void loadScene () {
		SceneManager.LoadScene ("main menu");
	}
}
