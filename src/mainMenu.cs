/*
 * Drives the menu scene as three screens (main menu, mode selection where a theme is picked, and
 * level selection), tracked by static flags that keep their values across scene loads. Update
 * redraws the panels from those flags every frame. Escape steps back one screen, or on the main
 * menu toggles a quit panel that pauses time and mutes audio. Sound, music, the chosen theme
 * ("control" 1–3) and level unlocks live in PlayerPrefs, which Start seeds and Update reads back.
 * A level button stores the level, then by Invoke shows an interstitial after 3 seconds and loads
 * the theme's scene after 5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using ChartboostSDK;

public class mainMenu : MonoBehaviour {


	public GameObject menuPanel;
	public GameObject modePanel;
	public GameObject Quitpanel;
	public GameObject levelsPanel;

	public Sprite city;
	public Sprite snow;
	public Sprite citySlected;
	public Sprite snowSelected;
	public Sprite night;
	public Sprite nightSelected;

	public GameObject cityView;
	public GameObject snowView;
	public GameObject forestView;

	public int Score;

	/// <summary>
	/// Update checks isModeSelect, then isLevelSelect, then ismainMenu, so the first flag set
	/// decides which panel shows.
	/// </summary>
	public static bool ismainMenu = true;
	public static bool isModeSelect;
	public static bool isLevelSelect;
	
	
	private Animation anim;

	public GameObject soundOnObj;
	public GameObject soundOffObj;
	public GameObject MusicOnObj;
	public GameObject MusicOffObj;
	public GameObject game_audio;
	public AudioSource audio;
	/// <summary>
	/// SoundOn mirrors the "SoundOn" pref. playmusiconce lets Update start the music only on the
	/// first frame music is on.
	/// </summary>
	private bool SoundOn;
	private bool playmusiconce;
	private bool MusicOn;
	/// <summary>
	/// True while the quit panel is open; Update then leaves the menu panel hidden.
	/// </summary>
	public static bool esc;
	public AudioClip btnclickSound;

	private AsyncOperation async;

	/// <summary>
	/// Set by the level buttons; the next Update shows the loading panel and clears it.
	/// </summary>
	bool loadingbar;
	public static string levelName;

	public Image loadingBarfg;
	public GameObject loadingParent;

	public GameObject Level2;
	public GameObject level2_Lock;
	public GameObject Level3;
	public GameObject Level3_Lock;
	public GameObject Level4;
	public GameObject Level4_lock;
	public GameObject Level5;
	public GameObject Level5_lock;

	bool quitAD;

	private static bool isClick, showAd = true;
	public GameObject startBtn;

	// Use this for initialization
	void Start()
	{
		// Returning with level selection still set clears the main-menu flag, so only one screen
		// flag is active, and shows the banner.
		if (isLevelSelect) {
			ismainMenu = false;
		}
		if (isLevelSelect) {
			GPA.Instance.ShowBanner ();
		}
		startBtn.SetActive (true);
		quitAD = true;
		// Undoes any pause from the quit panel; its static esc flag is reset below for the same
		// reason.
		Time.timeScale = 1;
		audio = game_audio.GetComponent<AudioSource> ();
		playmusiconce = true;
		esc = false;

		

		PlayerPrefs.SetInt ("Scorepref", 3);

		// Highlights the stored theme's tile. With no stored theme, GetInt returns 0 and every
		// tile keeps its editor sprite.
		if (PlayerPrefs.GetInt ("control") == 1) {
			cityView.GetComponent<Image> ().sprite = citySlected;
			snowView.GetComponent<Image> ().sprite = snow;
			forestView.GetComponent<Image> ().sprite = night;
		} else if (PlayerPrefs.GetInt ("control") == 2) {
			snowView.GetComponent<Image> ().sprite = snowSelected;
			cityView.GetComponent<Image> ().sprite = city;
			forestView.GetComponent<Image> ().sprite = night;
		} else if (PlayerPrefs.GetInt ("control") == 3) {
			snowView.GetComponent<Image> ().sprite = snow;
			cityView.GetComponent<Image> ().sprite = city;
			forestView.GetComponent<Image> ().sprite = nightSelected;
		}

		// GetString returns an empty string for a missing key, so a first launch turns sound on.
		// The next block then rewrites any value other than "False" as "True".
		if (PlayerPrefs.GetString ("SoundOn") == string.Empty) {
			PlayerPrefs.SetString ("SoundOn", "True");
			SoundOn = true;
		}

		if (PlayerPrefs.GetString ("SoundOn") == "False") {
		
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
			SoundOn = false;
		} else {
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
			SoundOn = true;
		}

		// Music is normalised the same way: a missing key means music on.
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
			MusicOn = false;
			MusicOnObj.SetActive (false);
		} else {
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
			MusicOn = true;
			MusicOnObj.SetActive (true);
		}

		// The tutorial pref is 1 only when no firstTime key exists yet, and 2 on every later menu
		// load.
		if (PlayerPrefs.GetString ("firstTime") == string.Empty) {
			PlayerPrefs.SetInt ("tutorial", 1);
			PlayerPrefs.SetString ("firstTime", "true");
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetInt ("tutorial", 2);
			PlayerPrefs.Save ();
		}

		// Lock state depends on the stored theme, so it must run after the control value is read.
		LevelPrefference ();

		GPA.Instance.ShowAd (AdType.Interstitial);

	}

	void Update()
	{ 
		if (isClick) {

		}


		if (loadingbar) {
			loadingParent.SetActive (true);
			loadingbar = false;
		}

		// Escape goes from levels to modes, then from modes to the main menu. On the main menu it
		// toggles the quit panel.
		if (Input.GetKeyDown (KeyCode.Escape)) {

			playSound ();

			if (isLevelSelect) {
				isLevelSelect = false;
				isModeSelect = true;
				modePanel.SetActive (true);
				levelsPanel.SetActive (false);
			} else if (isModeSelect) {
				isModeSelect = false;
				ismainMenu = true;
				menuPanel.SetActive (true);
				modePanel.SetActive (false);
			} else if (ismainMenu) {

				esc = !esc;

				if (esc) {
					
					// Muting and freezing scaled time also halts pending Invoke calls until the
					// panel closes.
					AudioListener.volume = 0;
					Time.timeScale = 0;
					Quitpanel.SetActive (true);
					menuPanel.SetActive (false);

					if (quitAD) {
						quitAD = false;
					}

				} else if (!esc) {
					quitAD = true;
					Quitpanel.SetActive (false);
					menuPanel.SetActive (true);
					Time.timeScale = 1;
					AudioListener.volume = 1;
				}
			}
		}

		// Prefs are re-read every frame, so the icons follow the stored setting.
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			soundOnObj.SetActive (true);
			soundOffObj.SetActive (false);
		} else {
			soundOnObj.SetActive (false);
			soundOffObj.SetActive (true);
		}

		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			MusicOnObj.SetActive (true);
			MusicOffObj.SetActive (false);
			// Music starts once per menu load here. After musicOnFunc stops it, musicOffFunc
			// restarts it directly.
			if (playmusiconce) {
				AudioListener.volume = 1;
				audio.Play ();
				playmusiconce = false;
			}
		}
		// While music is off, Stop runs every frame, so the source stays silent.
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			MusicOnObj.SetActive (false);
			MusicOffObj.SetActive (true);
			audio.Stop ();
		}

		// The main-menu branch is skipped while the quit panel is open, so Update does not put the
		// menu back over it.
		if (isModeSelect) {
			menuPanel.SetActive (false);
			modePanel.SetActive (true);
		} else if (isLevelSelect) {
			levelsPanel.SetActive (true);
			modePanel.SetActive (false);
		} else if (ismainMenu && !esc) {
			menuPanel.SetActive (true);
			modePanel.SetActive (false);
			levelsPanel.SetActive (false);
		}
	}

	/// <summary>
	/// Plays SphereAnim at speed 0, which holds it on its first frame.
	/// </summary>
	void Start1()
	{
		anim = GetComponent<Animation>();
		anim.Play ("SphereAnim");
		anim ["SphereAnim"].speed = 0f;
	}

	/// <summary>
	/// The click plays before the flip, so turning sound off clicks and turning it on is silent.
	/// </summary>
	public void ToggleSound()
	{

		playSound ();

		SoundOn = !SoundOn;
		soundOnObj.SetActive(SoundOn);
		soundOffObj.SetActive(!SoundOn);
		if(!SoundOn)
		{
			PlayerPrefs.SetString("SoundOn","False");
		}
		else if(SoundOn)
		{
			PlayerPrefs.SetString("SoundOn","True");
		}

		PlayerPrefs.Save();

	}

	/// <summary>
	/// Pressing the music-on icon turns music off. The pref is written only if it reads "True", but
	/// the icons swap either way.
	/// </summary>
	public void musicOnFunc(){
		
		playSound ();
		
		if(PlayerPrefs.GetString("MusicOn") == "True") {
			audio.Stop();
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
		}
		MusicOnObj.SetActive (false);
		MusicOffObj.SetActive(true);
	}

	/// <summary>
	/// Counterpart for the off icon: it turns music on and plays no click.
	/// </summary>
	public void musicOffFunc(){
		
		if(PlayerPrefs.GetString("MusicOn") == "False") {
			audio.Play();
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
		}
		MusicOnObj.SetActive (true);
		MusicOffObj.SetActive(false);
	}
			
	void playSound() {

		// The click plays only when the pref is exactly "True".
		if (PlayerPrefs.GetString("SoundOn") == "True") {
			GetComponent<AudioSource>().PlayOneShot(btnclickSound);
		}
	}

	public void yesFunc(){

		playSound ();
		Application.Quit ();
	}

	/// <summary>
	/// Closes the quit panel the same way a second Escape does, restoring time and volume.
	/// </summary>
	public void noFunc(){

		playSound ();
		esc = false;
		Quitpanel.SetActive (false);
		menuPanel.SetActive (true);
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}

	/// <summary>
	/// Only the flags change here; Update swaps the panels on the next frame.
	/// </summary>
	public void PlayFunc()
	{
		playSound ();

		isModeSelect = true;
		ismainMenu = false;
	}

	public void ShareFunc(){

		playSound ();
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	public void MoreFunc(){

		playSound ();
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	/// <summary>
	/// From levels this goes back to modes, otherwise to the main menu. Update re-hides the menu
	/// panel shown here if mode selection is still set.
	/// </summary>
	public void backPressed() {
		playSound ();

		if (isLevelSelect) {
			isLevelSelect = false;
			isModeSelect = true;
			levelsPanel.SetActive (false);

		} else {
			isModeSelect = false;
			ismainMenu = true;
		}
		menuPanel.SetActive (true);
		modePanel.SetActive (false);
	}

	/// <summary>
	/// Each theme button stores control (1, 2 or 3), refreshes locks for that theme and highlights
	/// its tile. loadLevelScene and LevelPrefference read the same value.
	/// </summary>
	public void cityLevel() {
		isClick = true;
		playSound ();
		PlayerPrefs.SetInt ("control", 1);
		PlayerPrefs.Save ();
		LevelPrefference ();
		cityView.GetComponent<Image> ().sprite = citySlected;
		snowView.GetComponent<Image> ().sprite = snow;
		forestView.GetComponent<Image> ().sprite = night;

	}
	public void SnowLevel() {
		isClick = true;
		playSound ();
		PlayerPrefs.SetInt ("control", 2);
		PlayerPrefs.Save ();
		LevelPrefference ();
		cityView.GetComponent<Image> ().sprite = city;
		snowView.GetComponent<Image> ().sprite = snowSelected;
		forestView.GetComponent<Image> ().sprite = night;

	}
	public void ForestLevel() {
		isClick = true;
		playSound ();
		PlayerPrefs.SetInt ("control", 3);
		PlayerPrefs.Save ();
		LevelPrefference ();
		cityView.GetComponent<Image> ().sprite = city;
		snowView.GetComponent<Image> ().sprite = snow;
		forestView.GetComponent<Image> ().sprite = nightSelected;

	}

	/// <summary>
	/// Level selection opens only once a theme is stored; otherwise the press does nothing, not
	/// even the click.
	/// </summary>
	public void startFunc() {

		if (PlayerPrefs.HasKey ("control")) {
			playSound ();
			isModeSelect = false;
			isLevelSelect = true;
		} 

	}


	/// <summary>
	/// Every level button stores its number in "Level", shows the loading panel and schedules the
	/// ad at 3 s and the scene load at 5 s, both in scaled time.
	/// </summary>
	public void Level_1(){
	
		playSound ();
		PlayerPrefs.SetInt ("Level", 1);
		PlayerPrefs.Save ();
		loadingbar = true;
		Invoke ("showInterstialAd", 3);

		Invoke ("loadLevelScene", 5);

	}

	public void Level_2(){
		
		playSound ();

		PlayerPrefs.SetInt ("Level", 2);
		PlayerPrefs.Save ();
		loadingbar = true;
		Invoke ("showInterstialAd", 3);

		Invoke ("loadLevelScene", 5);

	}
	public void Level_3(){
		
		playSound ();


		PlayerPrefs.SetInt ("Level", 3);
		PlayerPrefs.Save ();
		loadingbar = true;
		Invoke ("showInterstialAd", 3);

		Invoke ("loadLevelScene", 5);

	}
	public void Level_4(){
		
		playSound ();
		PlayerPrefs.SetInt ("Level", 4);
		PlayerPrefs.Save ();
		loadingbar = true;
		Invoke ("showInterstialAd", 3);

		Invoke ("loadLevelScene", 5);

	}
	public void Level_5(){
		
		playSound ();
		PlayerPrefs.SetInt ("Level", 5);
		PlayerPrefs.Save ();
		Invoke ("showInterstialAd", 3);
		loadingbar = true;


		Invoke ("loadLevelScene", 5);

	}

	/// <summary>
	/// Scene follows control: 1 cityView, 2 snowView, 3 NightMode. Any other value loads nothing,
	/// but level selection is still cleared.
	/// </summary>
	void loadLevelScene() {
		if (PlayerPrefs.GetInt ("control") == 1) {
			Application.LoadLevel ("cityView");
		} else if (PlayerPrefs.GetInt ("control") == 2) {
			Application.LoadLevel ("snowView");
		} else if (PlayerPrefs.GetInt ("control") == 3) {
			Application.LoadLevel ("NightMode");
		}

		isLevelSelect = false;
	}

	/// <summary>
	/// Levels 2–5 unlock when the current theme's clear flags a, b, c and d are "True", with key
	/// prefix none, "Snow" or "Forest". Example: control 2 with only SnowLevelaClear "True" unlocks
	/// level 2 alone.
	/// </summary>
	void LevelPrefference () {

		if (PlayerPrefs.GetInt ("control") == 1) {
			if (PlayerPrefs.GetString ("LevelaClear") == "True") {

				Level2.SetActive (true);
				level2_Lock.SetActive (false);
			} else {
				Level2.SetActive (false);
				level2_Lock.SetActive (true);
			}
			if (PlayerPrefs.GetString ("LevelbClear") == "True") {
				Level3.SetActive (true);
				Level3_Lock.SetActive (false);
			} else {
				Level3.SetActive (false);
				Level3_Lock.SetActive (true);
			}
			if (PlayerPrefs.GetString ("LevelcClear") == "True") {
				Level4.SetActive (true);
				Level4_lock.SetActive (false);
			} else {
				Level4.SetActive (false);
				Level4_lock.SetActive (true);
			}
			if (PlayerPrefs.GetString ("LeveldClear") == "True") {
				Level5.SetActive (true);
				Level5_lock.SetActive (false);
			} else {
				Level5.SetActive (false);
				Level5_lock.SetActive (true);
			}

		} else if (PlayerPrefs.GetInt ("control") == 2) {
			if (PlayerPrefs.GetString ("SnowLevelaClear") == "True") {

				Level2.SetActive (true);
				level2_Lock.SetActive (false);
			} else {
				Level2.SetActive (false);
				level2_Lock.SetActive (true);
			}
			if (PlayerPrefs.GetString ("SnowLevelbClear") == "True") {
				Level3.SetActive (true);
				Level3_Lock.SetActive (false);
			} else {
				Level3.SetActive (false);
				Level3_Lock.SetActive (true);
			}
			if (PlayerPrefs.GetString ("SnowLevelcClear") == "True") {
				Level4.SetActive (true);
				Level4_lock.SetActive (false);
			} else {
				Level4.SetActive (false);
				Level4_lock.SetActive (true);
			}
			if (PlayerPrefs.GetString ("SnowLeveldClear") == "True") {
				Level5.SetActive (true);
				Level5_lock.SetActive (false);
			} else {
				Level5.SetActive (false);
				Level5_lock.SetActive (true);
			}

		} else if (PlayerPrefs.GetInt ("control") == 3) {
			if (PlayerPrefs.GetString ("ForestLevelaClear") == "True") {
				
				Level2.SetActive (true);
				level2_Lock.SetActive (false);
			} else {
				Level2.SetActive (false);
				level2_Lock.SetActive (true);
			}
			if (PlayerPrefs.GetString ("ForestLevelbClear") == "True") {
				Level3.SetActive (true);
				Level3_Lock.SetActive (false);
			} else {
				Level3.SetActive (false);
				Level3_Lock.SetActive (true);
			}
			if (PlayerPrefs.GetString ("ForestLevelcClear") == "True") {
				Level4.SetActive (true);
				Level4_lock.SetActive (false);
			} else {
				Level4.SetActive (false);
				Level4_lock.SetActive (true);
			}
			if (PlayerPrefs.GetString ("ForestLeveldClear") == "True") {
				Level5.SetActive (true);
				Level5_lock.SetActive (false);
			} else {
				Level5.SetActive (false);
				Level5_lock.SetActive (true);
			}
		}



	}

	/// <summary>
	/// Invoke finds this method by its name string, so renaming it quietly stops the ad.
	/// </summary>
	void showInterstialAd() {
		GPA.Instance.ShowAd (AdType.Interstitial);
	}
}
