using UnityEngine;

public class MoveWater : MonoBehaviour {
	Renderer waterRender;

	// Use this for initialization
	void Start () {
		waterRender = gameObject.GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Scrolls diagonally at 0.7 UV per second; .material gives this renderer its own copy.
		waterRender.material.mainTextureOffset = new Vector2(Time.time*0.7f,Time.time*0.7f);
	}
}
