/*
 * Drives the speed of five cart animation clips from a slider. Speed ramps up and down gradually
 * rather than following the slider directly, and Pause and cartDestroy read the result through the
 * static instance. Collisions with tagged objects set static flags in Destroye and Pause that
 * start or stop the character animations and schedule level completion.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class animSpeedHandling : MonoBehaviour
{
    public static animSpeedHandling instance;
    public Slider slider;
    public AudioSource audioObj;
    bool playonce,single;
    Animation anim;
    float newval, oldval,tempspeed2,tempspeed3;
    public float animSpeed;
    private bool playCoasterSound = false;
    void Start()
    {
        playCoasterSound = false;
        // The first instance to start is kept, and later instances leave it unchanged.
        if (instance == null)
        {
            instance = this;
        }
        tempspeed2 = 1;
        tempspeed3 = 0.01f;
        oldval = 0f;
        animSpeed = 0f;
        playonce = true;
        // audioObj must be assigned in the Inspector; this line only fetches its AudioSource.
        audioObj = audioObj.GetComponent<AudioSource>();
        anim = GetComponent<Animation>();
        GetComponent<Animation>()["cart1"].speed = slider.normalizedValue;
        GetComponent<Animation>()["cart2"].speed = slider.normalizedValue;
        GetComponent<Animation>()["cart3"].speed = slider.normalizedValue;
        GetComponent<Animation>()["cart4"].speed = slider.normalizedValue;
        GetComponent<Animation>()["cart5"].speed = slider.normalizedValue;
    }

    // Update is called once per frame
    void Update()
    {
        // Before the countdown ends, any slider input runs the carts at the fixed top speed of
        // 1.5. oldval is not updated here, so the first frame after the start still sees 0 and
        // adds the 0.08 kick.
        if (!Pause.isgameStart && slider.value >0)
        {
            GetComponent<Animation>()["cart1"].speed = 1.5f;
            GetComponent<Animation>()["cart2"].speed = 1.5f;
            GetComponent<Animation>()["cart3"].speed = 1.5f;
            GetComponent<Animation>()["cart4"].speed = 1.5f;
            GetComponent<Animation>()["cart5"].speed = 1.5f;
        }
        else
        {
            // Each frame compares the slider with the previous frame and changes animSpeed by a
            // fixed step, so the ramp rate depends on the frame rate. Speed rises 0.02 and falls
            // 0.01 per frame: with the slider held at 0.5 and animSpeed at 0.3, it takes about ten
            // frames to reach 0.5.
            newval = slider.normalizedValue;
            if (oldval == 0 && newval > 0)
            {
                animSpeed += 0.08f;
            }
            else if (newval == 0)
            {
                animSpeed -= 0.01f;
            }
            else if (newval == 1)
            {
                animSpeed += 0.02f;
            }
            else if (newval > oldval)
            {
                animSpeed += 0.02f;
            }
            else if (oldval > newval)
            {
                if (animSpeed != newval)
                {
                    animSpeed -= 0.01f;
                }
                else
                {
                    animSpeed = newval;
                }
            }
            else if (oldval == newval)
            {
                if (animSpeed > newval)
                {
                    animSpeed -= 0.01f;
                }
                else if (animSpeed < newval)
                {
                    animSpeed += 0.02f;
                }
                else
                {
                    animSpeed = newval;
                }
            }

            // Clamped to 0 to 1.5, the range Pause maps to 0 to 75 km/h.
            if (animSpeed > 1.5f)
            {
                animSpeed = 1.5f;
            }
            else if (animSpeed < 0)
            {
                animSpeed = 0f;
            }

            GetComponent<Animation>()["cart1"].speed = animSpeed;
            GetComponent<Animation>()["cart2"].speed = animSpeed;
            GetComponent<Animation>()["cart3"].speed = animSpeed;
            GetComponent<Animation>()["cart4"].speed = animSpeed;
            GetComponent<Animation>()["cart5"].speed = animSpeed;
            oldval = newval;
        }
        // Once the cart has entered a fail zone, the pending completion is cancelled, so a loss
        // cannot be followed by a win.
        if (cartDestroy.stopLevelComplete)
        {
            CancelInvoke("boolTrue");
        }
        // The coaster sound starts once, after a "PlaySound" collision, and only while the slider
        // is above zero.
        if (playCoasterSound && slider.value > 0  && playonce)
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audioObj.Play();
            }
            playonce = false;
        }
        // Uses the raw slider value, not normalizedValue as the ramp does.
        if (slider.value < 5)
        {
            RayScript.SetAnim = false;
            Time.timeScale = 1f;
        }
        if (Pause.endScene)
        {
            transform.GetComponent<Animation>().enabled = false;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "PlaySound")
        {
            playCoasterSound = true;
        }
        if(col.gameObject.tag == "water")
        {
            ShowWater.Instance.ShowSprite();
        }
        // "playAnim" and "stopAnim" zones start or stop the character animations, which
        // waveHandScript and PlaySound1 watch through Destroye.
        if (col.gameObject.tag.Equals("playAnim"))
        {
            Destroye.startAnim = true;
            Destroye.stpAnim = false;
            Pause.completelevel= false;           
        }
        
        if(col.gameObject.tag.Equals("stopAnim"))
        {
            Destroye.startAnim = false;
            Pause.completelevel= false;
            Destroye.stpAnim = true;            
        }
        if (col.gameObject.tag.Equals("completelevel"))
        {
            Destroye.startAnim = false;
            Destroye.stpAnim = false;
            Destroye.stpAnim = true;
            // Completion is raised 2 s later, which gives cartDestroy time to cancel it if the
            // cart fails in the meantime.
            Invoke("boolTrue", 2f);
        }
    }
    void boolTrue()
    {
        // endScene is set only if the cart has already stopped; either way, Pause still waits for
        // animSpeed to reach 0 before completing.
        Pause.completelevel = true;
        if(animSpeed <= 0)
        {
            Pause.endScene = true;
        }
    }
    void OnCollisionExit(Collision coll)
    {
        // Leaving any collider clears the animation flags, so they hold only while the cart
        // touches a zone.
        cartDestroy.slwdown = false;
        Destroye.startAnim = false;
        Destroye.stpAnim = false;
    }

}
