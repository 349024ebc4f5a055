using UnityEngine;

public class Movement : MonoBehaviour {
	
	public float Speed;
	public float turnSpeed;
	// Update is called once per frame
	void Update () {
		// Speed is in units per second along the object's own forward axis.
		transform.Translate (Vector3.forward * Speed * Time.deltaTime);
		// Turns turnSpeed degrees per second about the vertical axis.
		transform.Rotate (Vector3.down*turnSpeed*Time.deltaTime );
		
	}
}
