/*
 * Runs a timed intro. At 5.5 seconds the items appear and the crowd is hidden. At 7 seconds the
 * start camera turns off, the slider appears and the static CameraOn flag becomes true.
 */
using UnityEngine;

public class crowdwalk : MonoBehaviour
{
    public GameObject startCam;
	public GameObject sliderObj;
    public GameObject[] arrayItems;
	public GameObject[] crowd;
	public static bool CameraOn;

	void Start() {
		
		// Reset here because a static flag keeps its value when the scene reloads.
		CameraOn = false;
        foreach (GameObject item in arrayItems)
        {
            item.active = false;
        }
			
		sliderObj.SetActive (false);

        Invoke("ObjOn", 5.5f);
		Invoke ("camOn", 7);

	}

	void camOn()
	{
		CameraOn = true;
		startCam.SetActive (false);
		sliderObj.SetActive (true);
	}

    void ObjOn()
    {
        foreach (GameObject item in arrayItems)
        {
            item.active = true;
        }
		
		foreach (GameObject member in crowd)
		{
			member.active = false;
		}
    }
}
