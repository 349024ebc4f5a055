using UnityEngine;

public class GameUI : MonoBehaviour {

	// Use this for initialization
    public static bool isQuit;
	void Start () {
        isQuit = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isQuit = !isQuit;
        }
        print(": " + isQuit);
	}

}
