using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>Starts a scene as the game does (example/'s builder, the stand-in's frame loop) and reads its screen.</summary>
public abstract class Play {
	protected readonly StringWriter Log = new StringWriter();

	protected Play(string scene = "Pacem2019") {
		Console.SetError(Log);
		Host.Quitting = false;
		PauseMenu.GameIsPaused = false;
		UnityEngine.Random.InitState(7);
		Scenes.Register();
		Host.Load(scene);
		Host.Frame();
	}

	protected static string Run(string command) => Game.Run(command);
	protected static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;
	protected static GameObject Player => GameObject.Find("PlayerShip");
	protected static PlayerController Controller => Object.FindObjectOfType<PlayerController>();
	protected static GameController Controls => Object.FindObjectOfType<GameController>();
	protected static Camera Enabled => Object.FindObjectsOfType<Camera>().Single(c => c.enabled);
	protected static bool Playing(string sound) => AudioManager.instance.sounds.Single(s => s.name == sound).source.isPlaying;
	protected static GameObject[] Pads(Color colour) =>
		GameObject.FindGameObjectsWithTag("landingPad").Where(p => p.GetComponent<Renderer>().material.color == colour).ToArray();

	/// <summary>Puts the ship just over the pad, a little off its middle, and holds S (and UpArrow, to keep the nose level) until it lands.</summary>
	protected static void LandOn(GameObject pad) {
		if (Controller.isLanding())
			Run("W+DownArrow");
		Player.transform.position = pad.transform.position + new Vector3(2, 20, 0);
		for (int i = 0; i < 60 && !Controller.isLanding(); i++)
			Host.Frame(KeyCode.S, KeyCode.UpArrow);
	}

	/// <summary>Speeds up from 140 in front of the Ember tower, so it hits at over 50.</summary>
	protected static void CrashIntoATower() {
		Player.transform.position = new Vector3(0, 300, 4650);
		Run("E 150");
	}

	/// <summary>Lands on the yellow pad and waits for the client to walk over and board.</summary>
	protected static void Board() {
		LandOn(Pads(Color.yellow).Single());
		WaitForBoarding();
	}

	protected static void WaitForBoarding() {
		for (int i = 0; i < 300 && !Controller.isClientIn(); i++)
			Host.Frame();
	}
}
