// The example host: it plays Unity's part for the game's scripts. It fills the scene list in build
// order, builds each scene in code (Scenes.cs), runs frames of 1/30 s and reads the player's
// commands from standard input, one a line, until their end or until the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	public const float Step = 1 / 30f;

	public static void Boot() {
		Engine.scenes.Clear();
		Engine.scenes.AddRange(new[] { "splash", "main menu", "cityView", "snowView", "NightMode" });
		Engine.build = Scenes.Build;
		Engine.Boot();
	}

	public static void Main() {
		Boot();
		Engine.report = Console.WriteLine;
		Engine.LoadScene("splash");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			try {
				var shown = Run(line);
				if (shown != "") Console.WriteLine(shown);
			} catch (Exception e) when (e is FormatException || e is ArgumentException) {
				Console.WriteLine("cannot read: " + line);
			}
		}
		if (Engine.quit) Console.WriteLine("quit");
	}

	// Runs one command and returns what it shows. Input comes within a frame, so click and slide
	// each run one, and press runs the frames that it holds its key for.
	public static string Run(string line) {
		var words = line.Trim().Split(' ', 2);
		var arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
		case "wait":
			Wait(float.Parse(arg, CultureInfo.InvariantCulture));
			return "";
		case "press":
			var press = arg.Split(' ', 2);
			int frames = press.Length > 1 ? int.Parse(press[1]) : 1;
			Engine.Press(Enum.Parse<KeyCode>(press[0], true), frames);
			Wait(frames * Step);
			return "";
		case "click":
			var button = Engine.objects.FirstOrDefault(o => o.name == arg && o.activeInHierarchy && o.GetComponent<Button>() != null);
			if (!button) return "no button " + arg + " on screen";
			button.GetComponent<Button>().target.SendMessage(arg);
			break;
		case "slide":
			var slider = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Slider>()).FirstOrDefault(s => s);
			if (!slider) return "no slider on screen";
			slider.value = float.Parse(arg, CultureInfo.InvariantCulture);
			break;
		case "look":
			return Look();
		case "":
			return "";
		default:
			return "commands: wait SECONDS, press KEY [FRAMES], click NAME, slide VALUE, look";
		}
		Wait(0);
		return "";
	}

	// Runs frames for the given seconds, at least one.
	public static void Wait(float seconds) {
		for (int i = Math.Max(1, (int)Math.Round(seconds / Step)); i > 0 && !Engine.quit; i--) Engine.Frame(Step);
	}

	// The screen: the objects active in the hierarchy, with what each shows, plays or is.
	public static string Look() {
		var screen = new StringBuilder("scene \"" + SceneManager.GetActiveScene().name + "\"\n");
		foreach (var root in Engine.objects.Where(o => !o.transform.parent).ToList()) Show(root, 1, screen);
		return screen.ToString().TrimEnd();
	}

	static void Show(GameObject o, int depth, StringBuilder screen) {
		if (!o.activeSelf) return;
		screen.Append(' ', depth * 2).Append(o.name);
		if (o.GetComponent<Button>() != null) screen.Append(" (button)");
		var text = o.GetComponent<Text>();
		if (text) screen.Append(" \"" + text.text + "\"");
		var slider = o.GetComponent<Slider>();
		if (slider) screen.Append(" = " + slider.value.ToString(CultureInfo.InvariantCulture));
		var image = o.GetComponent<Image>();
		if (image) screen.Append(" [" + image.sprite + "]");
		var camera = o.GetComponent<Camera>();
		if (camera && camera.enabled) screen.Append(" (camera on)");
		if (o.GetComponent<Rigidbody>() != null) screen.Append(" at " + o.transform.position);
		var anim = o.GetComponent<Animation>();
		if (anim && anim.enabled)
			foreach (var state in anim.states.Values.Where(s => s.playing)) screen.Append(" (" + state.name + ")");
		var audio = o.GetComponent<AudioSource>();
		if (audio && audio.isPlaying) screen.Append(" (plays " + audio.clip + ")");
		if (audio && audio.lastOneShot) screen.Append(" (played " + audio.lastOneShot + ")");
		screen.Append('\n');
		foreach (var child in Engine.objects.Where(c => c.transform.parent == o.transform).ToList()) Show(child, depth + 1, screen);
	}
}
