// The game's scenes, built in code as the Unity editor's scene files would hold them: objects, their
// components and the script fields wired as in the inspector. Art and sound are named placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

// A UI button: a click calls the public method named like the button on the object it is wired to.
public class Button : Component {
	public GameObject target;
}

// Unity's part in playing the cart's clip: the track runs along z, one unit a second of the clip.
public class Ride : MonoBehaviour {
	void Update() {
		var anim = GetComponent<Animation>();
		transform.position = new Vector3(0, 0, anim[anim.clip.name].time);
	}
}

public static class Scenes {
	public static void Build(string name) {
		if (name == "splash") Splash();
		else if (name == "main menu") Menu();
		else Level();
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true) {
		var o = new GameObject(name);
		if (parent) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static T Named<T>(string name) where T : UnityEngine.Object, new() {
		return new T { name = name };
	}

	static GameObject Button(string method, Component target, GameObject parent, string sprite = null) {
		var o = Obj(method, parent);
		o.AddComponent<Button>().target = target.gameObject;
		if (sprite != null) o.AddComponent<Image>().sprite = Named<Sprite>(sprite);
		return o;
	}

	static Animation Anim(GameObject o, params string[] clips) {
		var anim = o.AddComponent<Animation>();
		foreach (var clip in clips) anim.AddClip(Named<AnimationClip>(clip), clip);
		return anim;
	}

	static AudioSource Audio(GameObject o, string clip) {
		var audio = o.AddComponent<AudioSource>();
		audio.clip = Named<AudioClip>(clip);
		return audio;
	}

	static void Splash() {
		var splash = Obj("splash");
		splash.AddComponent<Image>().sprite = Named<Sprite>("splash");
		splash.AddComponent<splashTexture>();
	}

	static void Menu() {
		var menu = Obj("mainMenu");
		Audio(menu, "click");
		var m = menu.AddComponent<mainMenu>();
		m.btnclickSound = Named<AudioClip>("click");
		m.game_audio = Obj("gameMusic");
		Audio(m.game_audio, "menu music");
		var canvas = Obj("Canvas");
		m.menuPanel = Obj("menuPanel", canvas);
		m.modePanel = Obj("modePanel", canvas, false);
		m.levelsPanel = Obj("levelsPanel", canvas, false);
		m.Quitpanel = Obj("Quitpanel", canvas, false);
		m.loadingParent = Obj("loading", canvas, false);
		m.loadingBarfg = Obj("loadingBar", m.loadingParent).AddComponent<Image>();

		Button("PlayFunc", m, m.menuPanel);
		Button("ShareFunc", m, m.menuPanel);
		Button("MoreFunc", m, m.menuPanel);
		m.soundOnObj = Button("ToggleSound", m, m.menuPanel, "sound on");
		m.soundOffObj = Button("ToggleSound", m, m.menuPanel, "sound off");
		m.MusicOnObj = Button("musicOnFunc", m, m.menuPanel, "music on");
		m.MusicOffObj = Button("musicOffFunc", m, m.menuPanel, "music off");
		var unlock = Obj("UnlockItems").AddComponent<UnlockItems>();
		var shop = Obj("shop", m.menuPanel);
		foreach (var buy in new[] { "Buy_Wedding", "Buy_Party", "Buy_RemoveAds_ButtonClick", "loadAndroidNative" }) Button(buy, unlock, shop);
		Obj("SoomlaEvents").AddComponent<SoomlaEvents>().purchaseIDs = new[] { "wedding_pack", "party_pack", "remove_ads" };
		var ads = Obj("experianceAds");
		ads.AddComponent<experianceAds>().myObj = ads.AddComponent<CallAdManager>();

		m.city = Named<Sprite>("city");
		m.citySlected = Named<Sprite>("city selected");
		m.snow = Named<Sprite>("snow");
		m.snowSelected = Named<Sprite>("snow selected");
		m.night = Named<Sprite>("night");
		m.nightSelected = Named<Sprite>("night selected");
		m.cityView = Button("cityLevel", m, m.modePanel, "city");
		m.snowView = Button("SnowLevel", m, m.modePanel, "snow");
		m.forestView = Button("ForestLevel", m, m.modePanel, "night");
		m.startBtn = Button("startFunc", m, m.modePanel);
		Button("backPressed", m, m.modePanel);

		Button("Level_1", m, m.levelsPanel);
		m.Level2 = Button("Level_2", m, m.levelsPanel);
		m.level2_Lock = Obj("Level2_lock", m.levelsPanel);
		m.Level3 = Button("Level_3", m, m.levelsPanel);
		m.Level3_Lock = Obj("Level3_lock", m.levelsPanel);
		m.Level4 = Button("Level_4", m, m.levelsPanel);
		m.Level4_lock = Obj("Level4_lock", m.levelsPanel);
		m.Level5 = Button("Level_5", m, m.levelsPanel);
		m.Level5_lock = Obj("Level5_lock", m.levelsPanel);
		Button("backPressed", m, m.levelsPanel);

		Button("yesFunc", m, m.Quitpanel);
		Button("noFunc", m, m.Quitpanel);
	}

	// One builder for the three views; the scripts tell them apart by the prefs and the scene's name.
	static void Level() {
		var canvas = Obj("Canvas");
		var p = Obj("Pause", canvas).AddComponent<Pause>();
		p.playgame = Obj("playgame", canvas);
		var sliderObj = Obj("slider", p.playgame);
		p.Slider = sliderObj.AddComponent<Slider>();
		p.Slider.maxValue = 10;
		p.pauseBtn = Button("PauseGame", p, p.playgame);
		var swap = Obj("CamSwap").AddComponent<CamSwap>();
		Audio(swap.gameObject, "ambience");
		p.camBtn = Button("switchCameras", swap, p.playgame);
		p.speedIcon = Obj("speed", p.playgame);
		p.SpeedText = p.speedIcon.AddComponent<Text>();
		p.timerUI = Obj("timer", p.playgame);
		p.timerObj = p.timerUI.AddComponent<Text>();
		p.panel321 = Obj("panel321", p.playgame, false);
		p.panel321.AddComponent<Text>().text = "3 2 1";
		p.startTextObj = Obj("startText", p.playgame, false);
		p.pausepanel = Obj("pausePanel", canvas, false);
		Button("UnpauseGame", p, p.pausepanel);
		p.levelfailespanel = Obj("levelFailedPanel", canvas, false);
		p.levelcompletepane = Obj("levelCompletePanel", canvas, false);
		p.nextBtn = Button("next", p, p.levelcompletepane);
		p.completepanelnew = Obj("allLevelsCompletePanel", canvas, false);
		foreach (var panel in new[] { p.pausepanel, p.levelfailespanel, p.levelcompletepane, p.completepanelnew }) {
			Button("Restart", p, panel);
			Button("home", p, panel);
		}
		p.BgMusic = Obj("music");
		Audio(p.BgMusic, "level music");

		var ray = Obj("tutorial", canvas).AddComponent<RayScript>();
		ray.handImg = Obj("hand", null, false).AddComponent<RectTransform>();
		ray.handImg.parent = p.playgame.transform;
		ray.slowDownText = Obj("slowDownText", p.playgame, false);
		ray.slowDownText.AddComponent<Text>().text = "Slow down!";
		Anim(ray.slowDownText, "startAnim");
		var water = Obj("ShowWater").AddComponent<ShowWater>();
		water.waterSprite = Obj("waterSprite", canvas);
		water.waterSprite.AddComponent<Image>().sprite = Named<Sprite>("splash");

		// The track's markers, in order; the stop point holds the slow-down zone and the stop.
		var track = Obj("track");
		var stopPoint = Obj("StopPoint", track);
		Marker("PlaySound", 10, track);
		Marker("playAnim", 14, track);
		Marker("water", 20, track);
		Marker("stopAnim", 26, track);
		Marker("showText", 50, track);
		Marker("slowdown", 60, stopPoint, 4, true);
		Marker("Stop", 68, stopPoint);
		Marker("completelevel", 75, track);
		Marker("LevelFailed", 90, track, 1, true);
		Obj("ManageSlowDownCheck").AddComponent<ManageSlowDownCheck>().StopPoint = stopPoint;

		var cart = Obj("cart");
		cart.transform.localScale = new Vector3(1, 1, 2);
		var clip = "cart" + Math.Clamp(PlayerPrefs.GetInt("Level"), 1, 5);
		var anim = Anim(cart, "cart1", "cart2", "cart3", "cart4", "cart5");
		anim.clip = Named<AnimationClip>(clip);
		anim.Play(clip);
		cart.AddComponent<Rigidbody>();
		cart.AddComponent<Collider>();
		var handling = cart.AddComponent<animSpeedHandling>();
		handling.slider = p.Slider;
		handling.audioObj = Audio(cart, "coaster");
		var crash = cart.AddComponent<cartDestroy>();
		crash.Slider = p.Slider;
		cart.AddComponent<Ride>();
		ray.cube = cart;

		// Camera 0 rides on the cart, 1 to 4 stand by the track, 5 watches the slow-down zone.
		p.camSet1 = Obj("camSet1");
		p.camSet2 = Obj("camSet2", null, false);
		p.camSet2.AddComponent<Camera>();
		swap.cameras = new[] { Obj("cartCam", cart), Obj("cam1", p.camSet1), Obj("cam2", p.camSet1), Obj("cam3", p.camSet1), Obj("cam4", p.camSet1), Obj("crashCam") };
		foreach (var cam in swap.cameras) cam.AddComponent<Camera>();
		swap.deathSound = Named<AudioClip>("crash");
		swap.ambSound = Named<AudioClip>("ambience");
		crash.camera = swap.cameras[0];
		var shader = Named<Shader>("effects");
		swap.cameras[0].AddComponent<SepiaToneEffect>().shader = shader;
		swap.cameras[0].AddComponent<TwirlEffect>().shader = shader;
		swap.cameras[0].AddComponent<VortexEffect>().shader = shader;

		var walk = Obj("crowdwalk").AddComponent<crowdwalk>();
		walk.startCam = Obj("startCam");
		walk.startCam.AddComponent<Camera>();
		walk.sliderObj = sliderObj;
		walk.arrayItems = new[] { Obj("balloons"), Obj("flags") };
		walk.crowd = new[] { Obj("walker1"), Obj("walker2") };
		for (int i = 1; i <= 2; i++) {
			var fan = Obj("fan" + i);
			fan.transform.position = new Vector3(8, 0, 14 + i);
			Anim(fan, "wave", "sit");
			var wave = Named<AnimationClip>("wave");
			var sit = Named<AnimationClip>("sit");
			var d = fan.AddComponent<Destroye>();
			d.waveAnimation = wave;
			d.SitAnimation = sit;
			d.Slider = p.Slider;
			var hand = fan.AddComponent<waveHandScript>();
			hand.waveAnimation = wave;
			hand.SitAnimation = sit;
			hand.Slider = p.Slider;
			Audio(fan, "cheers");
			fan.AddComponent<PlaySound1>().Slider = p.Slider;
		}

		var city = Obj("SetCityBuilding").AddComponent<SetCityBuilding>();
		city.envoir1 = Obj("scenery1");
		city.envoir2 = Obj("scenery2");
		var lake = Obj("lake");
		lake.AddComponent<Renderer>().material = new Material(Named<Shader>("water"));
		lake.AddComponent<MoveWater>();
		var cloud = Obj("cloud").AddComponent<Movement>();
		cloud.Speed = 2;
		cloud.turnSpeed = 1;
		var ride2 = Obj("ride2");
		Anim(ride2, "cart5").Play("cart5");
		ride2.AddComponent<AnimSpeed>().delay = 10;
		var wheel = Obj("wheel");
		Anim(wheel, "spin").Play("spin");
		wheel.AddComponent<AnimationDelay>();
		Obj("GameUI").AddComponent<GameUI>();
	}

	static void Marker(string name, float z, GameObject parent, float length = 0.5f, bool trigger = false) {
		var marker = Obj(name, parent);
		marker.tag = name;
		marker.transform.position = new Vector3(0, 0, z);
		marker.transform.localScale = new Vector3(4, 4, length);
		marker.AddComponent<Collider>().isTrigger = trigger;
	}
}
