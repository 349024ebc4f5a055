// The game, played through the example's scenes and the game's scripts, one frame at a time.
// Unity keeps statics between scenes and so do the scripts, so the tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Soomla;
using Soomla.Store;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test calls Start to delete the prefs file, reset the menu statics and the ad log, boot the
/// host, route engine reports into its own list and load one scene. The test then drives the game
/// with Host.Run commands through Do and reads the results back from the engine's object list,
/// PlayerPrefs and the scripts' static flags. Timings are checked by bracketing: a wait just short
/// of an event asserts it has not happened yet, and a slightly longer one asserts it has. Until
/// polls when the timing depends on the cart's motion, and xUnit calls Dispose after every test to
/// fail on any reported error.
/// </summary>
public class GameTests : IDisposable {
	/// <summary>
	/// Collects every string passed to Engine.report during this test; Dispose scans it for errors
	/// and one test counts its "scene: cityView" entries to see a reload.
	/// </summary>
	readonly List<string> reports = new List<string>();

	// The game's first start on a new device, at the given scene; a level scene gets its prefs.
	void Start(string scene, int level = 0) {
		// Deleting the prefs file is what makes this a first start, so locks, sound settings and
		// the tutorial counter begin from nothing.
		File.Delete("PlayerPrefs.txt");
		// These statics outlive a scene load, so without this reset a previous test's mode or
		// level selection would open the wrong menu panel.
		mainMenu.ismainMenu = true;
		mainMenu.isModeSelect = mainMenu.isLevelSelect = false;
		// The ad log also lives on a singleton, so it is emptied to leave only this test's
		// requests in Ads.
		GPA.Instance.asked.Clear();
		Host.Boot();
		Engine.report = reports.Add;
		// A level scene reads what the menu would have saved; for a level above zero those prefs
		// are written here instead: control mode 1, the level number and sound on.
		if (level > 0) {
			PlayerPrefs.SetInt("control", 1);
			PlayerPrefs.SetInt("Level", level);
			PlayerPrefs.SetString("SoundOn", "True");
		}
		Engine.LoadScene(scene);
	}

	/// <summary>
	/// An error report fails the test even if all of its asserts passed.
	/// </summary>
	public void Dispose() { Assert.DoesNotContain(reports, r => r.StartsWith("error")); }

	/// <summary>
	/// Host.Run returns an empty string on success and a message otherwise, such as "no button
	/// Level_3 on screen"; any message fails here, so a test that expects one calls Host.Run
	/// itself.
	/// </summary>
	static void Do(params string[] commands) { foreach (var c in commands) Assert.Equal("", Host.Run(c)); }
	/// <summary>
	/// Matches the exact name and takes the first match, active or not, and throws if none exists;
	/// Shown, by contrast, counts only objects active in the hierarchy.
	/// </summary>
	static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }
	static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }
	static bool Shown(string name) { return Engine.objects.Any(o => o.name == name && o.activeInHierarchy); }
	static string Scene { get { return SceneManager.GetActiveScene().name; } }
	static float Z { get { return Find("cart").transform.position.z; } }
	static List<string> Ads { get { return GPA.Instance.asked; } }

	/// <summary>
	/// Each Wait(0) lets the host run on by one step; after 20000 polls the test fails with a
	/// message instead of hanging.
	/// </summary>
	static void Until(Func<bool> done) {
		for (int i = 0; !done(); i++) {
			Assert.True(i < 20000, "it never happened");
			Host.Wait(0);
		}
	}

	// In a level: waits for the slider, slides it and waits out the 3-2-1 start.
	static void Launch(float slide = 10) { Do("wait 7.1", "slide " + slide, "wait 5.8"); }

	[Fact]
	public void SplashOpensTheMenuAfterOneSecond() {
		Start("splash");
		// 0.9 s and 1.1 s bracket the one-second splash timer.
		Do("wait 0.9");
		Assert.Equal("splash", Scene);
		Do("wait 0.2");
		Assert.Equal("main menu", Scene);
	}

	[Fact]
	public void ALevelLoadsBehindTheLoadingPanelWithAnInterstitialAtThreeSeconds() {
		Start("main menu");
		// The 0.1 s wait lets the menu run a frame before the clicks; the clicks then choose play,
		// the snow view, start and level 1.
		Do("wait 0.1", "click PlayFunc", "click SnowLevel", "click startFunc", "click Level_1");
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.True(Shown("loading"));
		// One ad has been asked before 2.9 s and the second at 3 s; the view itself loads between
		// 4.9 s and 5.1 s.
		Do("wait 2.9");
		Assert.Single(Ads);
		Do("wait 0.2");
		Assert.Equal(new[] { "Interstitial", "Interstitial" }, Ads);
		Do("wait 1.8");
		Assert.Equal("main menu", Scene);
		Do("wait 0.2");
		Assert.Equal("snowView", Scene);
	}

	[Fact]
	public void StartWithoutAViewDoesNothing() {
		Start("main menu");
		// With no view chosen, start leaves the mode panel up and never opens the levels panel.
		Do("wait 0.1", "click PlayFunc", "click startFunc");
		Assert.True(Shown("modePanel"));
		Assert.False(Shown("levelsPanel"));
	}

	[Fact]
	public void EachViewReadsItsOwnLocksFromPrefs() {
		Start("main menu");
		// Set after Start, so the menu reads it on entering the levels panel; the snow view uses a
		// prefixed key, while the city view's key is "LevelaClear".
		PlayerPrefs.SetString("SnowLevelaClear", "True");
		Do("wait 0.1", "click PlayFunc", "click SnowLevel", "click startFunc");
		Assert.True(Shown("Level_2"));
		Assert.True(Shown("Level3_lock"));
		Assert.Equal("no button Level_3 on screen", Host.Run("click Level_3"));
		Do("click backPressed", "click cityLevel", "click startFunc");
		Assert.False(Shown("Level_2"));
		Assert.True(Shown("Level2_lock"));
	}

	[Fact]
	public void EscapeWalksBackToTheQuitPanel() {
		Start("main menu");
		// Each Escape goes back one panel, from levels to modes to the menu, and the next one
		// opens the quit panel with time stopped at scale 0.
		Do("wait 0.1", "click PlayFunc", "click cityLevel", "click startFunc", "press Escape");
		Assert.True(Shown("modePanel"));
		Assert.False(Shown("levelsPanel"));
		Do("press Escape");
		Assert.True(Shown("menuPanel"));
		Do("press Escape");
		Assert.True(Shown("Quitpanel"));
		Assert.Equal(0, Time.timeScale);
		Do("click noFunc");
		Assert.False(Shown("Quitpanel"));
		Assert.True(Shown("menuPanel"));
		Assert.Equal(1, Time.timeScale);
		// A fresh Start is needed to reach the quit panel again and check that yes sets
		// Engine.quit.
		Start("main menu");
		Do("wait 0.1", "press Escape", "click yesFunc");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundAndMusicStayOffAfterARestartAndTheTutorialIsForTheFirstRun() {
		Start("main menu");
		Do("wait 0.1");
		// The tutorial counter is 1 after the first start and 2 after a second boot.
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		Assert.True(Get<AudioSource>("gameMusic").isPlaying);
		Do("click ToggleSound", "click musicOnFunc");
		// Booting again without deleting the prefs file acts as a restart on the same device, so
		// the sound and music choices must come back from prefs.
		Host.Boot();
		Engine.LoadScene("main menu");
		Do("wait 0.1");
		var sound = Engine.objects.Single(o => o.name == "ToggleSound" && o.activeInHierarchy);
		Assert.Equal("sound off", sound.GetComponent<Image>().sprite.name);
		Assert.True(Shown("musicOffFunc"));
		Assert.False(Get<AudioSource>("gameMusic").isPlaying);
		Assert.Equal(2, PlayerPrefs.GetInt("tutorial"));
	}

	[Fact]
	public void ABuyButtonStartsAPurchaseThatStaysUnpaid() {
		Start("main menu");
		var started = new List<string>();
		var bought = new List<string>();
		StoreEvents.OnMarketPurchaseStarted += item => started.Add(item.ItemId);
		StoreEvents.OnItemPurchased += (item, payload) => bought.Add(item.ItemId);
		// The store has three goods; a click starts a market purchase for party_pack, but no
		// purchase event follows, so nothing is counted as bought.
		Do("wait 0.1", "click Buy_Party");
		Assert.Equal(3, SoomlaInventory.goods.Length);
		Assert.Equal(new[] { "party_pack" }, started);
		Assert.Empty(bought);
	}

	[Fact]
	public void TheMenuAsksTheVastAdAtTwoSecondsAndLoadsTheAndroidAdClass() {
		Start("main menu");
		// 1.9 s and 2.1 s bracket the VAST ad request at two seconds.
		Do("wait 1.9");
		var vast = Get<CallAdManager>("experianceAds");
		Assert.Equal(0, vast.vastAsked);
		Do("wait 0.2");
		Assert.Equal(1, vast.vastAsked);
		Do("click loadAndroidNative");
		Assert.Equal("com.peldelia.androidlib.AdsClass", Get<UnlockItems>("UnlockItems").adTest.className);
	}

	[Fact]
	public void TheLevelSetsTimerSceneryStopPointAndNextFromPrefs() {
		// Each tuple gives a level, its timer just after launch, its scenery, whether it has a
		// stop point and whether next is active; slide 1 keeps the cart slow enough to reach the
		// checks.
		foreach (var (level, timer, scenery, stopPoint, next) in new[] { (2, "02 : 29", "scenery2", false, true), (5, "01 : 09", "scenery1", true, false) }) {
			Start("cityView", level);
			Launch(1);
			Assert.Equal(timer, Get<Text>("timer").text);
			Assert.True(Shown(scenery));
			Assert.Equal(stopPoint, Shown("StopPoint"));
			Assert.Equal(next, Find("next").activeSelf);
		}
	}

	[Fact]
	public void TheIntroShowsItemsThenTheCameraAndSlider() {
		Start("cityView", 1);
		// The items swap between 5.4 s and 5.6 s; the slider and cart camera take over between 6.9
		// s and 7.1 s.
		Do("wait 5.4");
		Assert.False(Shown("balloons"));
		Assert.True(Shown("walker1"));
		Do("wait 0.2");
		Assert.True(Shown("balloons"));
		Assert.False(Shown("walker1"));
		Do("wait 1.3");
		Assert.False(Shown("slider"));
		Assert.False(Get<Camera>("cartCam").enabled);
		Do("wait 0.2");
		Assert.True(Shown("slider"));
		Assert.False(Shown("startCam"));
		Assert.True(Get<Camera>("cartCam").enabled);
	}

	[Fact]
	public void TheSliderDrivesTheSpeedAfterTheCountdown() {
		Start("cityView", 1);
		Do("wait 7.1", "slide 10");
		Assert.True(Shown("panel321"));
		Assert.False(Shown("PauseGame"));
		Until(() => Pause.isgameStart);
		// Two more frames pass after the start flag is set before the speed and panels are read.
		Do("wait 0", "wait 0");
		Assert.Equal(0.10f, animSpeedHandling.instance.animSpeed, 3);
		Assert.False(Shown("panel321"));
		Assert.True(Shown("PauseGame"));
		Assert.Equal("02 : 59", Get<Text>("timer").text);
		Do("wait 3");
		Assert.Equal("75 km/h", Get<Text>("speed").text);
		// Slide 2.5 brings the speed down to 15 km/h within five seconds.
		Do("slide 2.5", "wait 5");
		Assert.Equal("15 km/h", Get<Text>("speed").text);
	}

	[Fact]
	public void EscapePausesAndResumesAndTheButtonsSwitchCamerasAndGoHome() {
		Start("cityView", 1);
		Launch();
		Do("press Escape");
		Assert.True(Shown("pausePanel"));
		Assert.Equal(new[] { "Banner", "Interstitial" }, Ads);
		// The 0.1 s wait lets the pause take hold before Z is sampled; Z is then unchanged over a
		// full second.
		Do("wait 0.1");
		var z = Z;
		Do("wait 1");
		Assert.Equal(z, Z);
		Do("press Escape");
		Assert.False(Shown("pausePanel"));
		Assert.Equal(1, Time.timeScale);
		Do("click switchCameras");
		// Switching leaves exactly one of the four cameras enabled.
		Assert.Single(new[] { "cartCam", "cam1", "cam2", "cam3" }, c => Get<Camera>(c).enabled);
		Do("click PauseGame", "click home", "wait 0.1");
		Assert.Equal("main menu", Scene);
		Assert.True(Shown("menuPanel"));
	}

	[Fact]
	public void TheMarkersPlayTheCoasterSoundAndShowTheSplashForThreeSeconds() {
		Start("cityView", 1);
		Launch();
		var coaster = Get<AudioSource>("cart");
		Assert.False(coaster.isPlaying);
		// The coaster sound starts by the time Z passes 9.5, and the splash shows for three
		// seconds, bracketed at 2.9 s and 3.1 s.
		Until(() => Z > 9.5f);
		Assert.True(coaster.isPlaying);
		Until(() => Shown("waterSprite"));
		Do("wait 2.9");
		Assert.True(Shown("waterSprite"));
		Do("wait 0.2");
		Assert.False(Shown("waterSprite"));
	}

	[Fact]
	public void TheCrowdWavesWithCheersThenSitsWhenTheCartStops() {
		Start("cityView", 1);
		Launch();
		Until(() => Z > 15.5f);
		Assert.True(Get<Animation>("fan1")["wave"].playing);
		Assert.True(Get<AudioSource>("fan1").isPlaying);
		Do("slide 0", "wait 5");
		Assert.True(Get<Animation>("fan2")["sit"].playing);
	}

	[Fact]
	public void TheWholeCrowdStaysSeatedAfterTheStopThoughASitCycleWasPending() {
		Start("cityView", 1);
		Launch();
		Until(() => Destroye.startAnim);
		// Slowing to 4 for 0.4 s and then speeding up again leaves a sit cycle pending before the
		// stop.
		Do("wait 3.8", "slide 4", "wait 0.4", "slide 10");
		Until(() => Destroye.stpAnim);
		Do("wait 14");
		Assert.False(Destroye.stpAnim);
		Assert.All(new[] { "fan1", "fan2" }, fan => Assert.False(Get<Animation>(fan)["wave"].playing));
	}

	[Fact]
	public void TheFirstRunSlowsTimeAtTheHintUntilTheSliderGoesUnderFive() {
		Start("cityView", 1);
		// Written after Start, so the level treats this run as the tutorial's first.
		PlayerPrefs.SetInt("tutorial", 1);
		Launch();
		Until(() => Shown("hand"));
		// At the hint, before Z reaches 50, time runs at 0.005 until the slider drops under five.
		Assert.Equal(0.005f, Time.timeScale);
		Assert.True(Shown("slowDownText"));
		Assert.True(Z < 50);
		Do("slide 4", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("hand"));
	}

	[Fact]
	public void RidingFastIntoTheSlowDownZoneCrashes() {
		Start("cityView", 4);
		Launch();
		// Level 4 has a slow-down zone; entering it at the default slide 10 switches to the crash
		// camera, plays "crash", detaches the cart camera and stops the cart's animation.
		Until(() => cartDestroy.slwdown);
		Do("wait 0.1");
		Assert.True(Get<Camera>("crashCam").enabled);
		Assert.Equal("crash", Get<AudioSource>("CamSwap").lastOneShot.name);
		Assert.False(Find("cartCam").transform.parent);
		Assert.False(Get<Animation>("cart").enabled);
		// The failure panel appears three seconds after the crash: 0.1 + 2.8 = 2.9 s is too soon,
		// and 3.1 s is not.
		Do("wait 2.8");
		Assert.False(Shown("levelFailedPanel"));
		Do("wait 0.2");
		Assert.True(Shown("levelFailedPanel"));
	}

	[Fact]
	public void SlowingDownBeforeTheZonePassesItAndTheStopMarkerFreezesTheCart() {
		Start("cityView", 4);
		Launch();
		Until(() => Z > 45);
		// Slide 4 after Z passes 45 gets through the zone, and once Z passes 69 the stop marker
		// has frozen the cart's Z position.
		Do("slide 4");
		Until(() => Z > 69);
		Assert.False(cartDestroy.slwdown);
		Assert.True(Get<Rigidbody>("cart").constraints.HasFlag(RigidbodyConstraints.FreezePositionZ));
		Assert.False(Shown("levelFailedPanel"));
	}

	[Fact]
	public void TheTrackEndFailsAndEverySecondFailureAsksAnInterstitial() {
		Start("cityView", 1);
		Launch();
		Until(() => Shown("levelFailedPanel"));
		// The first failure asks a video and a banner; after a restart, the second failure asks an
		// interstitial before its banner.
		Assert.Equal(new[] { "Video", "Banner" }, Ads);
		Do("click Restart", "wait 0.1");
		Assert.Equal(2, reports.Count(r => r == "scene: cityView"));
		Launch();
		Until(() => Shown("levelFailedPanel"));
		Assert.Equal(new[] { "Video", "Banner", "Interstitial", "Banner" }, Ads);
	}

	[Fact]
	public void TheLevelFailsWhenTheTimerRunsOut() {
		Start("cityView", 5);
		Launch(1);
		// Level 5's timer reads 01:09 after launch, so the failure falls between 69.8 s and 70.1
		// s.
		Do("wait 69.8");
		Assert.False(Shown("levelFailedPanel"));
		Do("wait 0.3");
		Assert.True(Shown("levelFailedPanel"));
	}

	[Fact]
	public void StoppingAfterTheEndMarkerCompletesTheLevelAndNextShowsItUnlocked() {
		Start("cityView", 1);
		Launch();
		Until(() => Z > 76);
		// Stopping after Z passes 76 completes level 1, saves its clear flag and lets next reopen
		// the menu with level 2 unlocked and a third ad, a banner.
		Do("slide 0", "wait 6");
		Assert.True(Shown("levelCompletePanel"));
		Assert.Equal("True", PlayerPrefs.GetString("LevelaClear"));
		Assert.Equal(new[] { "Video", "Banner" }, Ads);
		Do("click next", "wait 0.1");
		Assert.Equal("main menu", Scene);
		Assert.True(Shown("Level_2"));
		Assert.Equal("Banner", Ads[2]);
	}

	[Fact]
	public void ImageEffectsRenderThroughTheirMaterials() {
		Start("cityView", 1);
		Do("wait 7.1");
		var twirl = Get<TwirlEffect>("cartCam");
		// The twirl's material is the only blitted one whose _Radius has an x of 0.3.
		Func<Material> twirled = () => Graphics.blitted.Single(m => m.values.ContainsKey("_Radius") && ((Vector2)m.values["_Radius"]).x == 0.3f);
		Assert.Equal(3, Graphics.blitted.Count(m => m.shader.name == "effects" && m.values.ContainsKey("_MainTex")));
		twirl.angle = 90;
		Do("wait 0.1");
		Assert.Equal(90f, twirled().values["_Angle"]);
		Assert.Equal(new Vector2(0.5f, 0.5f), twirled().values["_Center"]);
		var material = twirled();
		twirl.enabled = false;
		Do("wait 0.1");
		Assert.Equal(2, Graphics.blitted.Count);
		// Disabling the effect leaves two blits and destroys its material, which Unity then treats
		// as false; enabling it again makes a new one.
		Assert.False(material);
		twirl.enabled = true;
		Do("wait 0.1");
		Assert.True(twirled());
	}

	[Fact]
	public void SceneMotionScriptsMoveScrollAndOffsetTheirClips() {
		Start("cityView", 1);
		Do("wait 1");
		// After one second of motion: the cloud at z about 2 with a y angle of about -1, the lake
		// texture offset at 0.7, ride2's clip at 10.15 s and the wheel's spin at 31 s.
		Assert.Equal(2, Find("cloud").transform.position.z, 1);
		Assert.Equal(-1, Find("cloud").transform.eulerAngles.y, 2);
		Assert.Equal(0.7f, Get<Renderer>("lake").material.mainTextureOffset.x, 3);
		Assert.Equal(10.15f, Get<Animation>("ride2")["cart5"].time, 3);
		Assert.Equal(31, Get<Animation>("wheel")["spin"].time, 3);
	}

	[Fact]
	public void EscapeTogglesTheGameUIQuitFlag() {
		Start("cityView", 1);
		// Each plain Escape flips GameUI.isQuit, so two presses return it to false.
		Do("wait 0.1", "press Escape");
		Assert.True(GameUI.isQuit);
		Do("press Escape");
		Assert.False(GameUI.isQuit);
		Do("press Escape 2");
		Assert.True(GameUI.isQuit);
	}
}
