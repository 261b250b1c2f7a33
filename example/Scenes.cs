// The scenes as the editor's scene files would hold them, built in code: the objects, their names, tags
// and components, the fields the editor would set, and the prefabs held as Resources. Art and sound are
// blank placeholders: plain boxes and silent clips.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Host.Load while loading is set. Awake for every behaviour it creates is
/// held back until the whole scene exists, so Awake can find objects made later in the builder.
/// </summary>
public static class Scenes {
	/// <summary>The pause menu's buttons of the loaded scene, by name, wired as the scene's buttons are.</summary>
	public static Dictionary<string, Action> Buttons = new Dictionary<string, Action>();

	public static void Register() {
		Host.Scenes["Pacem2019"] = Pacem2019;
		Host.Scenes["Demo"] = Demo;
	}

	static void Pacem2019() {
		// Prefabs are registered under Resources paths, which the scripts pass to Resources.Load,
		// and are kept out of the live scene. Each build registers them again, since Load drops
		// the previous scene's prefabs.
		Host.Prefab(Box("Ai Ship", Vector3.zero, new Vector3(10, 4, 20), true, typeof(AIShipScript)), "Ai Ship");
		Host.Prefab(new GameObject("Skeleton", typeof(SkeletonWalking), typeof(Animator)), "Client/Skeleton");
		Host.Prefab(new GameObject("Client_Beam") { tag = "Beam" }, "Client_Beam");
		Host.Prefab(Effect("Exploson1", 8), "Exploson1");

		// HUD
		Transform front = new GameObject("FrontView_Canvas", typeof(Canvas)).transform;
		// The landing canvas holds no elements. It is only handed to CameraScript below.
		var landingCanvas = new GameObject("LandingView_Canvas", typeof(Canvas));
		Ui<TextMeshProUGUI>("Customer_Coordinates_txt", front);
		var slider = Ui<Slider>("Speed_Slider", front);
		// The red panel starts fully transparent (alpha 0). Screen prints its alpha, so a change
		// made by a script shows there.
		Ui<Image>("Red_Panel", front).color = new Color(1, 0, 0, 0);

		GameObject player = Box("PlayerShip", new Vector3(0, 400, 0), new Vector3(10, 4, 20), true, typeof(Rigidbody), typeof(PlayerController), typeof(Window_ClientPointer));
		var body = player.GetComponent<Rigidbody>();
		// A kinematic body without gravity is never moved by Physics.Step, so only scripts move
		// the ship. Its trigger box still raises OnTriggerEnter with towers and pads, because a
		// trigger pair needs just one Rigidbody.
		body.isKinematic = true;
		body.useGravity = false;
		var controller = player.GetComponent<PlayerController>();
		controller.ship = player;
		// Speed_Fill is made a child of the slider, which is the name Screen looks up.
		controller.Speed_Slider_Fill = Ui<Image>("Speed_Fill", slider.transform);
		// Each name becomes a field name with "_TMP" appended, for example messageBox to
		// messageBox_TMP. A name with no such field makes GetField return null, so SetValue throws
		// and the build stops.
		foreach (string name in new[] { "powerIndicator", "player_Coordinates", "messageBox", "altitude_indicator", "speed_indicator", "lift_indicator", "reputation_points", "timeLeft_indicator", "compass_Horizontal" })
			Set(controller, name + "_TMP", Ui<TextMeshProUGUI>(name, front));
		var pointer = player.GetComponent<Window_ClientPointer>();
		pointer.img = Ui<Image>("Pointer", front);
		pointer.img.sizeDelta = new Vector2(40, 40);
		pointer.meter = Ui<Text>("Meter", front);

		// Cameras: the main one follows the ship, the other two ride on it.
		var main = new GameObject("Main Camera", typeof(Camera), typeof(FollowPlayerCamera)) { tag = "MainCamera" };
		main.GetComponent<FollowPlayerCamera>().plane = player;
		var cameras = new GameObject("Cameras", typeof(CameraScript)).GetComponent<CameraScript>();
		// Both riding cameras are children of the ship and move with it. The landing camera sits 5
		// below, pitched 90 degrees to look straight down. The behind camera sits 30 up and 120
		// back, pitched 10 degrees down.
		cameras.cameraLanding = Rider("Landing Camera", player, new Vector3(0, -5, 0), 90);
		cameras.cameraBehind = Rider("Behind Camera", player, new Vector3(0, 30, -120), 10);
		cameras.crossHair_Left = Ui<Transform>("CrossHair_Left", front).gameObject;
		cameras.crossHair_Right = Ui<Transform>("CrossHair_Right", front).gameObject;
		cameras.frontView_Canvas = front.GetComponent<Canvas>();
		cameras.landingView_Canvas = landingCanvas.GetComponent<Canvas>();

		new GameObject("GameManager", typeof(GameManager));
		new GameObject("AudioManager", typeof(AudioManager)).GetComponent<AudioManager>().sounds = new[] { Sound("ShipSound", 10, true), Sound("Crash", 2, false), Sound("DoorOpen", 1, false) };
		new GameObject("GameController", typeof(GameController));

		var pauseMenuUI = new GameObject("PauseMenuUI");
		var pauseMenu = new GameObject("PauseMenu", typeof(PauseMenu)).GetComponent<PauseMenu>();
		pauseMenu.pauseMenuUI = pauseMenuUI;
		// Buttons is replaced on every Pacem2019 build. After Restart, the actions therefore call
		// the new scene's PauseMenu rather than the destroyed one.
		Buttons = new Dictionary<string, Action> { ["Resume"] = pauseMenu.Resume, ["Restart"] = pauseMenu.RestartGame, ["Quit"] = pauseMenu.QuitGame };
		foreach (string button in Buttons.Keys)
			Ui<Transform>(button, pauseMenuUI.transform);
		// The menu is hidden only after its children exist, so all of them start inactive in the
		// hierarchy.
		pauseMenuUI.SetActive(false);

		// The city: towers tagged Building, each with a pad on its roof tagged landingPad.
		foreach (var (name, x, z, height) in new[] { ("Aurora", 1500, 3000, 300), ("Borealis", -2000, 2500, 450), ("Cobalt", 2500, -1500, 250), ("Dune", -1500, -2500, 350), ("Ember", 0, 5000, 600) }) {
			Box(name + " Tower", new Vector3(x, height / 2f, z), new Vector3(400, height, 400), false, typeof(MeshRenderer)).tag = "Building";
			Box(name, new Vector3(x, height + 5, z), new Vector3(60, 10, 60), true, typeof(MeshRenderer)).tag = "landingPad";
		}
		// The ground's top face is at y 0 (centre -5, thickness 10). It spans x from -25000 to
		// 25000 and z from -30000 to 40000.
		Box("Ground", new Vector3(0, -5, 5000), new Vector3(50000, 10, 70000), false, typeof(MeshRenderer), typeof(BuildingsWithScript));

		new GameObject("AI Spawner", typeof(CreateAIShips)).transform.position = new Vector3(3000, 1500, 8000);
		var path = new GameObject("Path", typeof(Path));
		path.GetComponent<Path>().lineColor = Color.green;
		for (int i = 0; i < 4; i++)
			Ui<Gizmo>("Node" + i, path.transform).transform.position = new Vector3(i == 1 || i == 2 ? -4000 : -6000, 1200, i < 2 ? 3000 : 5000);
		var cpuShip = new GameObject("CPU Ship", typeof(ShipEngine));
		cpuShip.transform.position = new Vector3(-6000, 1200, 2500);
		cpuShip.GetComponent<ShipEngine>().path = path.transform;
		new GameObject("Plantage", typeof(PlantageScript)).transform.position = new Vector3(-3000, 8000, 6000);

		var lines = new GameObject("Lines", typeof(DrawLines)).GetComponent<DrawLines>();
		// The line prefab has no path, so it cannot be found through Resources. DrawLines reaches
		// it only through this field.
		Set(lines, "lineGeneratorPrefab", Host.Prefab(new GameObject("Line", typeof(LineRenderer))));
		Set(lines, "player", player.transform);

		var ball = Box("Ball", new Vector3(100, 100, -3000), new Vector3(10, 10, 10), false, typeof(Rigidbody), typeof(BallMovement));
		// Without gravity, Physics.Step never moves the ball. Being non-kinematic, its box
		// overlaps with other non-trigger boxes still count as collisions.
		ball.GetComponent<Rigidbody>().useGravity = false;
		Box("skydrape", new Vector3(0, 100, -3000), new Vector3(42, 42, 42), false, typeof(MeshRenderer));
	}

	static void Demo() {
		new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		var control = new GameObject("DemoControl", typeof(csDemoScenceControl)).GetComponent<csDemoScenceControl>();
		control.Text = Ui<Text>("EffectName", new GameObject("Canvas", typeof(Canvas)).transform);
		// The effects are prefabs with no path. They stay out of the scene until the control
		// script instantiates one.
		control.AllEffect = new[] { Effect("Fire", 2), Effect("Lightning", 4), Effect("Smoke", 1) }.Select(e => Host.Prefab(e)).ToArray();
	}

	/// <summary>An effect: a light that csLightControl fades, removed by DestroyEffect.</summary>
	static GameObject Effect(string name, float intensity) {
		var effect = new GameObject(name, typeof(Light), typeof(csLightControl), typeof(DestroyEffect));
		effect.transform.position = new Vector3(0, 2, 5);
		effect.GetComponent<Light>().intensity = intensity;
		// The field name is used as the script spells it.
		effect.GetComponent<csLightControl>()._lihgt = effect.GetComponent<Light>();
		return effect;
	}

	/// <summary>An object with a box collider that fills its scale.</summary>
	static GameObject Box(string name, Vector3 position, Vector3 scale, bool trigger, params Type[] components) {
		// The BoxCollider goes first, and its size is one unit, so the collider's world box is
		// exactly the object's scale.
		var box = new GameObject(name, components.Prepend(typeof(BoxCollider)).ToArray());
		box.transform.position = position;
		box.transform.localScale = scale;
		box.GetComponent<BoxCollider>().isTrigger = trigger;
		return box;
	}

	static T Ui<T>(string name, Transform parent) where T : Component {
		// Every GameObject already has a Transform, so asking for a Transform gives a bare object
		// with nothing added.
		var go = new GameObject(name, typeof(T) == typeof(Transform) ? Type.EmptyTypes : new[] { typeof(T) });
		go.transform.parent = parent;
		return go.GetComponent<T>();
	}

	static Camera Rider(string name, GameObject ship, Vector3 offset, float pitch) {
		var camera = Ui<Camera>(name, ship.transform);
		camera.transform.localPosition = offset;
		camera.transform.localRotation = Quaternion.Euler(pitch, 0, 0);
		return camera;
	}

	/// <summary>
	/// The clip is mono, with seconds times 44100 samples at 44100 per second, so its length is
	/// exactly seconds: Crash lasts 2 s. The looping ShipSound plays until stopped.
	/// </summary>
	static Sound Sound(string name, int seconds, bool loop) =>
		new Sound { name = name, clip = AudioClip.Create(name, 44100 * seconds, 1, 44100, false), volume = 1, pitch = 1, loop = loop };

	/// <summary>Sets a field as the editor's inspector does, serialized private ones included.</summary>
	static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
