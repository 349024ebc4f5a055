/*
 * Plays a character's wave and sit animations in a timed loop that starts once Destroye.startAnim
 * is seen and breaks off once Destroye.stpAnim is seen. Each step schedules the next by Invoke.
 * With the slider below 5, the character sits, the wave is stopped 6.5 s later and the loop
 * retries 4 s after that; otherwise it waves for 12 s, then sits for 6.5 s before repeating.
 */
using UnityEngine;
using UnityEngine.UI;

public class waveHandScript : MonoBehaviour
{

    public AnimationClip waveAnimation, SitAnimation;

    public Slider Slider;

    float stopTime;
    public static bool startAnim, stpAnim;
    /// <summary>
    /// Both guards are set only in Start, so the loop starts and stops at most once per scene load.
    /// </summary>
    bool callFtnOnce;
    public bool callFrOnce;
    void Start()
    {
        startAnim = false;
        callFtnOnce = true;
        stpAnim = false;
        callFrOnce = true;
    }
    void Update()
    {
        if (Destroye.startAnim && callFtnOnce)
        {
            Invoke("PlayAnimation", 4f);
            callFtnOnce = false;
        }

        // Cancels every pending step by name before sitting, so the loop cannot restart; the names
        // must match the method names.
        if (Destroye.stpAnim && callFrOnce)
        {
            print("Stop triggered");
            CancelInvoke("PlayAnimation");
            CancelInvoke("PlaySitAnimation");
            CancelInvoke("stopAnimation");
            Invoke("stopAndSit", 0f);
            callFrOnce = false;
        }
    }
    void stopAnimation()
    {
        GetComponent<Animation>().Stop(waveAnimation.name);
        Invoke("PlayAnimation", 4f);
    }
    void stopAndSit()
    {
        print("in sit anim");
        GetComponent<Animation>().Stop(waveAnimation.name);
        GetComponent<Animation>().Play(SitAnimation.name, PlayMode.StopAll);
    }
    
    void PlayAnimation()
    {
        if (Slider.value < 5)
        {
            GetComponent<Animation>().Play(SitAnimation.name, PlayMode.StopAll);
            Invoke("stopAnimation", 6.5f);
        }
        else
        {
            print("playing hand wave");
            GetComponent<Animation>().Play(waveAnimation.name, PlayMode.StopAll);
            Invoke("PlaySitAnimation", 12f);
        }
    }

    void PlaySitAnimation()
    {
        print("playing sit anim");
        GetComponent<Animation>().Play(SitAnimation.name, PlayMode.StopAll);
        Invoke("PlayAnimation", 6.5f);
    }
}
