using UnityEngine;

public class distroy : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
	
	}
    void update()
    {
        print("bool : ");
    }
}
