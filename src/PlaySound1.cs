/*
 * Plays this object's sound, if sound is on, when Destroye.startAnim is set, at most once per 6 s
 * because playAudio re-arms callOnce, and stops it whenever Destroye.stpAnim holds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaySound1 : MonoBehaviour
{
    public Slider Slider;
    public static bool callOnce;
    void Start()
    {
        callOnce = true;
    }
    void Update()
    {
        if (Destroye.startAnim && callOnce)
        {
            Invoke("playAudio", 6f);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                GetComponent<AudioSource>().Play();
            }
            callOnce = false;
        }
        if (Destroye.stpAnim)
        {
            GetComponent<AudioSource>().Stop();
        }
    }
    void playAudio()
    {
        callOnce = true;
    }
}
