/*
 * Runs one play session of a level: it counts down a per-level timer, shows the speed readout and
 * the UI panels, and turns static flags raised by other scripts into a win or a loss. The scripts
 * talk through shared statics: animSpeedHandling and cartDestroy set completelevel, endScene and
 * isLevelfail, and Update polls them every frame, calling Completlvl or lvlfailed. Play begins
 * only after the slider first rises above zero, which shows a countdown panel and schedules
 * letsstartOn. Progress, sound settings and ad counters are kept in PlayerPrefs, so they persist
 * across scene loads and sessions.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Text;

public class Pause : MonoBehaviour
{

    // Use this for initialization
    public GameObject pausepanel,levelfailespanel,levelcompletepane,playgame,completepanelnew;
	/// <summary>
	/// Static flags keep their values across scene loads, so Start resets each one, and Restart
	/// depends on that.
	/// </summary>
	public static bool endScene=false;
    public static bool isPause, isgameStart;
    public static bool isLevelfail;
    public static bool completelevel = false;
    public Slider Slider;
    /// <summary>
    /// Tracks the Escape toggle apart from isPause and is flipped only by the Escape key.
    /// </summary>
    bool esc = false;
    public GameObject camSet1, camSet2;
    public GameObject BgMusic;
    public GameObject pauseBtn,camBtn,speedIcon;
    /// <summary>
    /// Keeps the start countdown from being scheduled more than once per scene load.
    /// </summary>
    bool firstTime;
    public GameObject panel321, startTextObj;
    /// <summary>
    /// Remaining seconds, set from the level in Start and drained by Time.deltaTime, so it stops
    /// counting whenever timeScale is 0.
    /// </summary>
    float myTimer;
    int secs, mins;
    public Text timerObj;
    public GameObject timerUI, nextBtn;
    string timeLeft;
    /// <summary>
    /// Lets SetPreference advance the level at most once, because Completlvl runs every frame while
    /// the level stays complete.
    /// </summary>
    bool once;
    /// <summary>
    /// One-shot guards so the ad block in lvlfailed and in Completlvl runs once per scene load,
    /// even though both methods are called every frame.
    /// </summary>
    bool gameOverAd,levelCompleteAdd;
    public Text SpeedText;
    void Start()
    {
        gameOverAd = true;
        levelCompleteAdd = true;
        once = true;
        pauseBtn.SetActive (false);
        camBtn.SetActive (false);
        timerUI.SetActive(false);
        speedIcon.SetActive(false);
        isPause = false;
        isgameStart = false;
        firstTime = true;
        endScene = completelevel = isLevelfail = false;
        // Keeps the device screen from dimming or sleeping during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        playgame.SetActive(true);
        // timeScale is global and is set to 0 by pause, fail and complete, so it has to be
        // restored when the scene starts.
        Time.timeScale = 1f;

            // Volume is raised only when sound is on; otherwise it keeps its current value.
            if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            AudioListener.volume = 1f;
        }
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            BgMusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            BgMusic.GetComponent<AudioSource>().Stop();
        }
        // Higher levels get less time: 180 s at level 1, stepping down to 70 s at level 5. Any
        // other level leaves myTimer at its default of 0, so lvlfailed runs on the first frame
        // after the game starts.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            myTimer = 180f;
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            myTimer = 150f;
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            myTimer = 120f;
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            myTimer = 90f;
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            myTimer = 70f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isgameStart)
        {
            // Once time reaches zero, lvlfailed is called every frame. Repeating it only sets the
            // same panels again, and its ad block is guarded by gameOverAd.
            if (myTimer > 0)
            {
                myTimer -= Time.deltaTime;
            }
            else
            {
                lvlfailed();
            }
            // The cast applies before % and /, so 125.7 s becomes 125, which gives 2 minutes and 5
            // seconds and the text "02 : 05".
            secs = (int)myTimer % 60;
            mins = (int)myTimer / 60;
            timeLeft = string.Format("{0:00} : {1:00}", mins, secs);
            timerObj.text = timeLeft;
        }
        // The first slider move above zero shows the countdown panel; letsstartOn runs 5.667 s
        // later in scaled time and sets isgameStart.
        if (Slider.value > 0 && firstTime)
        {
            panel321.SetActive(true);
            Invoke("letsstartOn", 5.667f);
            firstTime = false;
        }
        // While endScene stays set, this switches from the first camera set to the second and
        // hides the play UI on every frame.
        if (endScene)
        {
            camSet1.SetActive(false);
            camSet2.SetActive(true);
            playgame.SetActive(false);
        }
        // animSpeedHandling raises completelevel after the cart reaches the finish, but completion
        // waits until the cart has fully stopped.
        if (completelevel)
        {
            if(animSpeedHandling.instance.animSpeed <= 0)
            {
                Completlvl();
            }            
        }      
        if (isLevelfail)
        {            
            lvlfailed();
        }
        // Escape works only during play and not after a win or loss, so the pause panel cannot
        // replace an end panel.
        if (!isLevelfail && !completelevel && isgameStart)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                esc = !esc;
                if (esc)
                {
                    PauseGame();
                }
                else if (!esc)
                {
                    UnpauseGame();
                }
            }
        }
        // The play controls stay hidden until the countdown has finished.
        if (isgameStart)
        {
            pauseBtn.SetActive(true);
            camBtn.SetActive(true);
            speedIcon.SetActive(true);
            timerUI.SetActive(true);
        }
        // Level 5 is the last level, so the next button is hidden there.
        if (PlayerPrefs.GetInt("Level") > 4)
        {
            nextBtn.SetActive(false);
        }
        // Maps animSpeed, which animSpeedHandling keeps between 0 and 1.5, to a readout that rises
        // 5 km/h for each 0.1 of speed. Each band is open below and closed above: for example 0.45
        // falls in (0.4, 0.5] and shows "25 km/h", and any value above 1.4 shows "75 km/h".
        if (animSpeedHandling.instance.animSpeed <= 0)
        {
            SpeedText.text = "0 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 0 && animSpeedHandling.instance.animSpeed <= 0.1f)
        {
            SpeedText.text = "5 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 0.1f && animSpeedHandling.instance.animSpeed <= 0.2f)
        {
            SpeedText.text = "10 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 0.2f && animSpeedHandling.instance.animSpeed <= 0.3f)
        {
            SpeedText.text = "15 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 0.3f && animSpeedHandling.instance.animSpeed <= 0.4f)
        {
            SpeedText.text = "20 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 0.4f && animSpeedHandling.instance.animSpeed <= 0.5f)
        {
            SpeedText.text = "25 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 0.5f && animSpeedHandling.instance.animSpeed <= 0.6f)
        {
            SpeedText.text = "30 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 0.6f && animSpeedHandling.instance.animSpeed <= 0.7f)
        {
            SpeedText.text = "35 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 0.7f && animSpeedHandling.instance.animSpeed <= 0.8f)
        {
            SpeedText.text = "40 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 0.8f && animSpeedHandling.instance.animSpeed <= 0.9f)
        {
            SpeedText.text = "45 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 0.9f && animSpeedHandling.instance.animSpeed <= 1)
        {
            SpeedText.text = "50 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 1 && animSpeedHandling.instance.animSpeed <= 1.1f)
        {
            SpeedText.text = "55 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 1.1f && animSpeedHandling.instance.animSpeed <= 1.2f)
        {
            SpeedText.text = "60 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 1.2f && animSpeedHandling.instance.animSpeed <= 1.3f)
        {
            SpeedText.text = "65 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 1.3f && animSpeedHandling.instance.animSpeed <= 1.4f)
        {
            SpeedText.text = "70 km/h";
        }
        else if (animSpeedHandling.instance.animSpeed > 1.4f)
        {
            SpeedText.text = "75 km/h";
        }
    }
    /// <summary>
    /// Invoked once from Update after the countdown; from this point the timer runs and Escape
    /// works.
    /// </summary>
    void letsstartOn()
    {
        panel321.SetActive(false);
        isgameStart = true;
    }
    /// <summary>
    /// Setting timeScale to 0 freezes the timer, the legacy cart animation and pending Invokes. The
    /// method also mutes audio, shows the pause panel, hides the other panels and requests a banner
    /// and an interstitial.
    /// </summary>
    public void PauseGame()
    {
        isPause = true;
        Time.timeScale = 0f;
        AudioListener.volume = 0f;
        pausepanel.SetActive(true);
        levelfailespanel.SetActive(false);
        levelcompletepane.SetActive(false);
        playgame.SetActive(false);
        GPA.Instance.ShowBanner();
        GPA.Instance.ShowAd (AdType.Interstitial);
    }

    /// <summary>
    /// Restores timeScale and the play UI; volume comes back only if sound is enabled.
    /// </summary>
    public void UnpauseGame()
    {
        isPause = false;
        pausepanel.SetActive(false);
        playgame.SetActive(true);
        Time.timeScale = 1f;
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            AudioListener.volume = 1f;
        }
        
    }

    /// <summary>
    /// Reloading the active scene runs every Start again, which resets the static flags and
    /// timeScale.
    /// </summary>
    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// timeScale is reset before loading because it is global and would otherwise stay at 0 from a
    /// pause or end panel. mainMenu.ismainMenu is set first because static fields survive the load.
    /// </summary>
    public void home()
    {
        Time.timeScale = 1f;
        mainMenu.ismainMenu = true;
        SceneManager.LoadScene("main menu");
    }
    /// <summary>
    /// The static flag is set before the load so it is already in place when the menu scene starts.
    /// </summary>
    public void next()
    {
        mainMenu.isLevelSelect = true;
        SceneManager.LoadScene("main menu");
    }
    /// <summary>
    /// Advances the saved level after a win and marks the cleared stage. "control" picks the key
    /// prefix: 1 uses "Level", 2 uses "SnowLevel" and 3 uses "ForestLevel". The letters a to d
    /// follow levels 1 to 4. For example, control 2 at level 3 sets Level to 4 and
    /// "SnowLevelcClear" to "True". Level 5, or any other control value, changes nothing.
    /// </summary>
    void SetPreference()
    {
             if (PlayerPrefs.GetInt("control") == 1)
        {
            if (PlayerPrefs.GetInt("Level") == 1)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 2);
                    PlayerPrefs.SetString("LevelaClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level") == 2)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 3);
                    PlayerPrefs.SetString("LevelbClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level") == 3)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 4);
                    PlayerPrefs.SetString("LevelcClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level") == 4)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 5);
                    PlayerPrefs.SetString("LeveldClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }          
        }

        else
        if (PlayerPrefs.GetInt("control") == 2)
        {
            if (PlayerPrefs.GetInt("Level") == 1)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 2);
                    PlayerPrefs.SetString("SnowLevelaClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level") == 2)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 3);
                    PlayerPrefs.SetString("SnowLevelbClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level") == 3)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 4);
                    PlayerPrefs.SetString("SnowLevelcClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level") == 4)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 5);
                    PlayerPrefs.SetString("SnowLeveldClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }
        }
        else
        if (PlayerPrefs.GetInt("control") == 3)
        {
            if (PlayerPrefs.GetInt("Level") == 1)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 2);
                    PlayerPrefs.SetString("ForestLevelaClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level") == 2)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 3);
                    PlayerPrefs.SetString("ForestLevelbClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level") == 3)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 4);
                    PlayerPrefs.SetString("ForestLevelcClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level") == 4)
            {
                if (once)
                {
                    PlayerPrefs.SetInt("Level", 5);
                    PlayerPrefs.SetString("ForestLeveldClear", "True");
                    PlayerPrefs.Save();
                    once = false;
                }
            }
        }
    }
    /// <summary>
    /// Called every frame while completelevel holds and the cart is stopped. The panels are set
    /// again on each call, while the guards limit progress and ads to a single run.
    /// </summary>
    public void Completlvl()
    {
        AudioListener.volume = 0f;
        pausepanel.SetActive(false);
        levelfailespanel.SetActive(false);
        // SetPreference runs before the level check, so winning level 4 raises Level to 5 and
        // shows completepanelnew instead of levelcompletepane.
        SetPreference();
        if (PlayerPrefs.GetInt("Level") < 5)
        {
            levelcompletepane.SetActive(true);
        }
        else
        {
            completepanelnew.SetActive(true);
        }
        playgame.SetActive(false);
        Time.timeScale = 0f;

        if (levelCompleteAdd)
        {
            // The counter lives in PlayerPrefs and alternates across wins: the first win raises it
            // to 1 and shows a video ad, the second reaches 2, resets it to 0 and shows an
            // interstitial.
            PlayerPrefs.SetInt("completeAdsShow", PlayerPrefs.GetInt("completeAdsShow") + 1);
            if (PlayerPrefs.GetInt("completeAdsShow") == 2)
            {
                print("show video ads");
                PlayerPrefs.SetInt("completeAdsShow", 0);
                GPA.Instance.ShowAd(AdType.Interstitial);
                GPA.Instance.ShowBanner();
            }
            else
            {
                print("show admob ads");
                GPA.Instance.ShowAd(AdType.Video);
                GPA.Instance.ShowBanner();
            }
            levelCompleteAdd = false;
        }
    }
    /// <summary>
    /// Reached from the timer running out or from isLevelfail, in either case once per frame. It
    /// stops time, mutes audio and shows only the fail panel.
    /// </summary>
    public void lvlfailed()
    {
        Time.timeScale = 0f;
        AudioListener.volume = 0f;
        pausepanel.SetActive(false);
        levelfailespanel.SetActive(true);
        levelcompletepane.SetActive(false);
        playgame.SetActive(false);
        if (gameOverAd)
        {
            // Works like the completion counter but uses its own key, so losses alternate ad types
            // independently of wins.
            PlayerPrefs.SetInt("failAdsShow", PlayerPrefs.GetInt("failAdsShow") + 1);
            if (PlayerPrefs.GetInt("failAdsShow") == 2)
            {
                print("show video ads");
                PlayerPrefs.SetInt("failAdsShow", 0);
                GPA.Instance.ShowAd(AdType.Interstitial);
                GPA.Instance.ShowBanner();
            }
            else
            {
                print("show admob ads");
                GPA.Instance.ShowAd(AdType.Video);
                GPA.Instance.ShowBanner();
            }
            gameOverAd = false;
        }
    }
}
