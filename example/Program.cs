// The host's part of Unity for this game: loads a scene built in code (Scenes.cs) and runs the frame
// loop at a fixed 1/60 s on commands typed on standard input, printing what the screen shows after each.
using System;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game {
	public static void Main(string[] args) {
		// Scenes.Register has to run before Host.Load, because Load looks the scene name up in
		// Host.Scenes. A name that is not there logs an error and builds nothing.
		Scenes.Register();
		// With no argument the game starts in Pacem2019. "Demo" is the only other registered name.
		Host.Load(args.Length > 0 ? args[0] : "Pacem2019");
		// Load only Awakes the scene's behaviours, so this first frame, with no keys held, runs
		// their Start. The first screen is therefore frame 1.
		Host.Frame();
		Console.WriteLine(Screen());
		string line;
		// The loop ends at the end of input, or after a frame in which Application.Quit set
		// Host.Quitting. Blank lines are skipped, so Run always gets at least one word.
		while (!Host.Quitting && (line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0)
				Console.WriteLine(Run(line));
	}

	/// <summary>
	/// "KEYS [FRAMES]" holds the keys (KeyCode names joined by +, or - for none) for FRAMES frames, then lets
	/// go for a frame; "click BUTTON" presses a pause menu button that is on screen. Returns the screen.
	/// </summary>
	public static string Run(string command) {
		// words[0] is read unchecked, so callers must pass a command with at least one word.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words[0] == "click") {
			string button = words.ElementAtOrDefault(1) ?? "";
			// In Unity, GameObject.Find returns only active objects. The buttons hang under the
			// hidden PauseMenuUI, so "click Resume" works only while the pause menu is shown.
			if (!Scenes.Buttons.ContainsKey(button) || GameObject.Find(button) == null)
				return "no button '" + button + "' on screen";
			Scenes.Buttons[button]();
			// One frame runs after the press, so its effects (a scene load queued for the frame's
			// end, a changed time scale) appear on the returned screen.
			Host.Frame();
			return Screen();
		}
		// Key turns each unknown name into KeyCode.None. The check below then rejects the whole
		// command.
		KeyCode[] keys = words[0] == "-" ? new KeyCode[0] : words[0].Split('+').Select(Key).ToArray();
		int frames = 1;
		// frames stays 1 when there is no second word. Zero or a negative count gives no held
		// frames at all.
		if (keys.Contains(KeyCode.None) || words.Length > 1 && !int.TryParse(words[1], out frames))
			return "unknown command '" + command + "': type KEYS [FRAMES] (such as E 120, W+A 30, Alpha3, Escape or - 60) or click Resume|Restart|Quit";
		for (int i = 0; i < frames && !Host.Quitting; i++)
			Host.Frame(keys);
		// The release frame lets GetKeyUp fire, and lets a repeated key count as a fresh
		// GetKeyDown in the next command. "E 120" runs 121 frames, while "- 60" runs exactly 60.
		if (keys.Length > 0 && !Host.Quitting)
			Host.Frame();
		return Screen();
	}

	/// <summary>
	/// Names match without regard to case, so "w" gives W. Numeric strings also pass TryParse, and
	/// IsDefined turns ones outside the enum, such as "99", into None.
	/// </summary>
	static KeyCode Key(string name) => Enum.TryParse(name, true, out KeyCode key) && Enum.IsDefined(key) ? key : KeyCode.None;

	public static string Screen() {
		var screen = new StringBuilder($"--- {SceneManager.GetActiveScene().name}, frame {Host.FrameCount}, {Time.time:F2} s\n");
		foreach (var text in Object.FindObjectsOfType<TextMeshProUGUI>())
			screen.AppendLine($"  {text.name}: {text.text.Replace("\n", " / ")}");
		foreach (var text in Object.FindObjectsOfType<Text>())
			screen.AppendLine($"  {text.name}: {text.text}");
		screen.AppendLine("  camera: " + string.Join(", ", Object.FindObjectsOfType<Camera>().Where(c => c.enabled).Select(c => c.name)));
		if (Object.FindObjectOfType<PauseMenu>() is PauseMenu menu)
			screen.AppendLine("  pause menu: " + (menu.pauseMenuUI.activeSelf ? "shown" : "hidden"));
		if (GameObject.Find("Speed_Slider") is GameObject slider)
			screen.AppendLine($"  speed slider: {slider.GetComponent<Slider>().value} {GameObject.Find("Speed_Fill").GetComponent<Image>().color}");
		if (GameObject.Find("Red_Panel") is GameObject red)
			screen.AppendLine($"  red panel alpha: {red.GetComponent<Image>().color.a}");
		if (Object.FindObjectOfType<Window_ClientPointer>() is Window_ClientPointer pointer)
			screen.AppendLine($"  pointer: {(Vector2)pointer.img.transform.position}");
		if (Object.FindObjectOfType<LineRenderer>() is LineRenderer line)
			screen.AppendLine("  line: " + (line.enabled ? $"{line.GetPosition(0)} to {line.GetPosition(1)}" : "not drawn"));
		if (GameObject.FindGameObjectsWithTag("landingPad") is GameObject[] pads && pads.Length > 0)
			screen.AppendLine("  roofs: " + string.Join(", ", pads.Select(p => p.name + " " + Colour(p.GetComponent<Renderer>().material.color))));
		foreach (var beam in GameObject.FindGameObjectsWithTag("Beam"))
			screen.AppendLine($"  beam at {beam.transform.position}");
		foreach (var light in Object.FindObjectsOfType<Light>())
			screen.AppendLine($"  light {light.name}: {light.intensity:F2}");
		// Only sources that are playing are listed. A clip that does not loop drops out once its
		// length has run.
		screen.Append("  sounds: " + string.Join(", ", Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name)));
		return screen.ToString();
	}

	/// <summary>
	/// Only exact component matches are named: Color.yellow is (1, 0.92, 0.016), so any other shade
	/// prints as RGBA.
	/// </summary>
	static string Colour(Color c) =>
		c == Color.red ? "red" : c == Color.blue ? "blue" : c == Color.yellow ? "yellow" : c == Color.white ? "white" : c.ToString();
}
