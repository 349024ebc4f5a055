/*
 * Reacts to the cart entering tagged zones. Entering a "slowdown" zone above speed 0.7, or any
 * "LevelFailed" zone, hands the cart from its animation to physics and raises Pause.isLevelfail
 * after a delay. A "Stop" collision pins the cart in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class cartDestroy : MonoBehaviour
{
    public static bool slwdown;
    public Slider Slider;
    public GameObject camera;
    public static bool stopLevelComplete;
    // Use this for initialization
    void Start()
    {
        slwdown = false;
        stopLevelComplete = false;
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Stop")
        {
            // Freezes every position and rotation axis.
            transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // 0.7 is the top of the "35 km/h" band in Pause, so only faster entries fail. The camera
        // is detached so it does not follow the cart.
        if (other.gameObject.tag == "slowdown" && animSpeedHandling.instance.animSpeed > 0.7f)
        {
            slwdown = true;
            Destroye.stpAnim = true;
            camera.transform.parent = null;
            transform.GetComponent<Animation>().enabled = false;
            // The complement of the six freeze flags leaves none of them set, so the body can move
            // and rotate freely under physics.
            transform.GetComponent<Rigidbody>().constraints = ~(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ);
            Invoke("boolTrue", 3f);
        }
        if (other.gameObject.tag.Equals("LevelFailed"))
        {
            // animSpeedHandling reads this to cancel a pending completion.
            stopLevelComplete = true;
            transform.GetComponent<Animation>().enabled = false;
            transform.GetComponent<Rigidbody>().constraints = ~(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ);
            Invoke("boolTrue", 1f);
        }
    }
    void OnTriggerExit(Collider other)
    {
    }
    void boolTrue()
    {
         Pause.isLevelfail = true;
    }
}
