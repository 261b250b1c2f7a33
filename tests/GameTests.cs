using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests : Play {
	[Fact]
	public void Fly_KeysDriveSpeedLiftAndHeading_AndTheHudAndCameraFollow() {
		Run("E 120");
		Assert.Equal("speed: 146 m/s", Text("speed_indicator"));
		float slider = GameObject.Find("Speed_Slider").GetComponent<Slider>().value;
		// The slider holds 146.8 but the label reads 146, so the label drops the fraction; the
		// fill is the blue-to-green lerp at speed/1500.
		Assert.Equal(146.8f, slider, 1);
		Assert.Equal(Color.Lerp(Color.blue, Color.green, slider / 1500), GameObject.Find("Speed_Fill").GetComponent<Image>().color);
		Run("Q 40");
		Assert.Equal("speed: 0 m/s", Text("speed_indicator"));
		// Sixty frames of W+DownArrow give lift 300 and altitude 553, and 400 frames later lift is
		// back at 0.
		Run("W+DownArrow 60");
		Assert.Equal("lift: 300 m/s", Text("lift_indicator"));
		Assert.Equal("alt: 553 m", Text("altitude_indicator"));
		Run("- 400");
		Assert.Equal("lift: 0 m/s", Text("lift_indicator"));
		Run("D+LeftArrow 60");
		Assert.StartsWith("HDG: 1", Text("compass_Horizontal"));
		Assert.Matches(@"^X: -?\d+ Z: \d+$", Text("player_Coordinates"));
		Transform camera = Camera.main.transform;
		// The camera copies the ship's rotation but keeps a world-space offset of 2.2 in z, not
		// one along the ship's turned axes.
		Assert.Equal(Player.transform.rotation, camera.rotation);
		Assert.Equal(Player.transform.position + new Vector3(0, 0, 2.2f), camera.position);
	}

	[Fact]
	public void Power_HoveringDrainsIt_MovingUnder97FallsAndRecovers_TabBoosts() {
		Run("- 250");
		Assert.Equal("96", Text("powerIndicator"));
		Assert.Equal("Time to move! Fusion need movement", Text("messageBox"));
		float y = Player.transform.position.y;
		Assert.True(y < 400);
		// At power 96, moving forward still loses height; power climbs above 96 only after 400
		// more frames of E.
		Run("E 60");
		Assert.True(Player.transform.position.y < y);
		Run("E 400");
		Assert.True(int.Parse(Text("powerIndicator")) > 96);
		string speed = Text("speed_indicator");
		Run("Tab 10");
		// Tab sets 1500 only while held; the next frame restores the earlier speed.
		Assert.Equal("speed: 1500 m/s", Text("speed_indicator"));
		Run("-");
		Assert.Equal(speed, Text("speed_indicator"));
	}

	/// <summary>
	/// x over 25000 gives warning 1, z over 40000 or under -25000 both give 2, x under -20000 gives
	/// 3, and height 37100 gives the height warning with alpha 0.6. At 1/60 s a frame, 591 frames
	/// is just under 10 s and 611 just over, so the kill falls between them.
	/// </summary>
	[Theory]
	[InlineData(25001, 400, 0, " 1Out of game boundaries! Turn back! ", 0.2f)]
	[InlineData(0, 400, 40001, " 2Out of game boundaries! Turn back! ", 0.2f)]
	[InlineData(0, 400, -25001, " 2Out of game boundaries! Turn back! ", 0.2f)]
	[InlineData(-20001, 400, 0, " 3Out of game boundaries! Turn back! ", 0.2f)]
	[InlineData(0, 37100, 0, " Too high of game boundaries! Turn back! ", 0.6f)]
	public void Bounds_PastEachEdgeWarnsReddensAndKillsAfter10s(float x, float y, float z, string warning, float alpha) {
		Player.transform.position = new Vector3(x, y, z);
		Run("-");
		Assert.StartsWith(warning + "X: ", Text("player_Coordinates"));
		Assert.Equal(alpha, GameObject.Find("Red_Panel").GetComponent<Image>().color.a);
		Run("- 590");
		Assert.Equal("Main Camera", Enabled.name);
		Run("- 20");
		Assert.Equal("Behind Camera", Enabled.name);
	}

	[Fact]
	public void Bounds_FlyingBackInsideEndsTheWarningAndTheCountdown() {
		// Three hundred frames outside plus 400 inside exceed the 600 of the countdown, so
		// returning must stop the countdown as well as the warning.
		Player.transform.position = new Vector3(25001, 400, 0);
		Run("- 300");
		Player.transform.position = new Vector3(24000, 400, 0);
		Run("- 400");
		Assert.Equal("X: 24000 Z: 0", Text("player_Coordinates"));
		Assert.Equal(0, GameObject.Find("Red_Panel").GetComponent<Image>().color.a);
		Assert.Equal("Main Camera", Enabled.name);
	}

	[Fact]
	public void PickUp_LandingOnTheYellowPadBoardsTheClient_AndOneOtherPadTurnsBlue() {
		GameObject pickup = Pads(Color.yellow).Single();
		var pad = pickup.transform.position;
		Assert.Equal($"House name: {pickup.name}\nX: {pad.x}\nHeight: {pad.y}\nZ: {pad.z}", Text("Customer_Coordinates_txt"));
		Assert.Equal(pad.x, GameObject.FindGameObjectsWithTag("Beam").Single().transform.position.x);
		Assert.True(Controls.hasLandingPad_Client());
		LandOn(pickup);
		Assert.Equal("Right roof. Nice landing!", Text("messageBox"));
		Host.Frame();
		Assert.True(Object.FindObjectOfType<SkeletonWalking>().GetComponent<Animator>().GetBool("isWalking"));
		WaitForBoarding();
		Assert.Equal("Client has been boarded", Text("messageBox"));
		Assert.True(Playing("DoorOpen"));
		// After boarding, the pickup pad turns red and one other pad turns blue; that pad is the
		// new target, and the beam moves to its z.
		Assert.Same(pickup, Pads(Color.red).Single());
		GameObject drop = Pads(Color.blue).Single();
		Assert.Same(drop, Controls.getLanding_Pad());
		Assert.Equal(drop.transform.position.z, GameObject.FindGameObjectsWithTag("Beam").Single().transform.position.z);
	}

	[Fact]
	public void PickUp_LandingTiltedOver10DegreesCrashes() {
		// A 20 degree roll exceeds the 10 degree limit, so touchdown is a crash and the view goes
		// to Behind Camera.
		Player.transform.rotation = Quaternion.Euler(0, 0, 20);
		LandOn(Pads(Color.yellow).Single());
		Assert.False(Controller.isLanding());
		Assert.Equal("Behind Camera", Enabled.name);
	}

	[Fact]
	public void PickUp_EachNewTargetIsAnotherPad() {
		for (int i = 0; i < 30; i++) {
			GameObject before = Controls.getLanding_Pad();
			Controls.clientDestination();
			// Each new target must differ from the one just before it, not from every earlier one.
			Assert.NotSame(before, Controls.getLanding_Pad());
		}
	}

	[Fact]
	public void Deliver_LandingOnTheBluePadEarnsReputation_ThenTheNextPickupWorks() {
		Board();
		GameObject drop = Pads(Color.blue).Single();
		LandOn(drop);
		Assert.Equal("Thanks for the ride", Text("messageBox"));
		// Delivery pays 1000 reputation and removes the client; the next yellow pad differs from
		// the drop and starts a new pickup.
		Assert.Equal("1000", Text("reputation_points"));
		Assert.Null(GameObject.Find("Client"));
		GameObject next = Pads(Color.yellow).Single();
		Assert.NotSame(drop, next);
		LandOn(next);
		Assert.Equal("Right roof. Nice landing!", Text("messageBox"));
	}

	[Fact]
	public void Deliver_LandingWithTheClientOnAnotherPadSaysWrongRoof() {
		Board();
		LandOn(Pads(Color.white).First());
		Assert.Equal("Wrong roof!", Text("messageBox"));
		Assert.Equal("0", Text("reputation_points"));
	}

	[Theory]
	[InlineData(false, 1000)]
	[InlineData(true, 500)]
	public void Crash_FastContactKillsAndRestarts_HalvingReputationOnlyWithAClient(bool client, int reputation) {
		if (client)
			Board();
		// Set after boarding so the crash's effect is plain: 1000 is kept without a client and
		// halved to 500 with one.
		Controls.setReputation_Points(1000);
		Run("W+DownArrow");
		GameObject ship = Player;
		CrashIntoATower();
		Assert.Equal("Behind Camera", Enabled.name);
		Assert.False(Playing("ShipSound"));
		Assert.True(Playing("Crash"));
		Assert.NotNull(GameObject.Find("Exploson1(Clone)"));
		Assert.Equal(reputation, Controls.getReputation_points());
		// Waits up to 400 frames for the game-over line; the ship survives until then and is gone
		// within 65 more frames.
		for (int i = 0; i < 400 && !Log.ToString().Contains("Game overiiiiiiiii"); i++)
			Host.Frame();
		Assert.True(ship != null);
		Run("- 65");
		Assert.True(ship == null);
		Assert.Equal("Let's GO!!!", Text("messageBox"));
	}

	[Fact]
	public void Effect_XRemovesTheExplosion() {
		CrashIntoATower();
		Assert.NotNull(GameObject.Find("Exploson1(Clone)"));
		Run("X");
		Assert.Null(GameObject.Find("Exploson1(Clone)"));
	}

	[Fact]
	public void Cameras_Keys1To3SwitchCameraAndCanvas() {
		// Keys 2 and 3 each enable one camera and switch which canvas is on; key 1 goes back to
		// Main Camera.
		Canvas front = GameObject.Find("FrontView_Canvas").GetComponent<Canvas>(), landing = GameObject.Find("LandingView_Canvas").GetComponent<Canvas>();
		Run("Alpha2");
		Assert.Equal("Landing Camera", Enabled.name);
		Assert.True(landing.enabled && !front.enabled);
		Run("Alpha3");
		Assert.Equal("Behind Camera", Enabled.name);
		Assert.True(front.enabled && !landing.enabled);
		Run("Alpha1");
		Assert.Equal("Main Camera", Enabled.name);
		Assert.NotNull(GameObject.Find("CrossHair_Left"));
	}

	/// <summary>
	/// The ship sits at the pad plus (aside, 0, behind). At behind -1000 the pointer is at x 960,
	/// at +1000 it is pinned at x 20, and with aside -300 it is at x 1900. The meter shows the
	/// straight distance, sqrt(300² + 1000²) ≈ 1044.
	/// </summary>
	[Theory]
	[InlineData(0, -1000, 960, "1000 m")]
	[InlineData(0, 1000, 20, "1000 m")]
	[InlineData(-300, 1000, 1900, "1044 m")]
	public void Pointer_SitsOverTheTargetOrPinnedToASide_AndShowsTheDistance(float aside, float behind, float x, string meter) {
		Vector3 pad = Controls.getLanding_Pad().transform.position;
		Player.transform.position = pad + new Vector3(aside, 0, behind);
		Run("- 40");
		Vector3 pointer = Player.GetComponent<Window_ClientPointer>().img.transform.position;
		Assert.Equal(x, pointer.x, 0.5f);
		Assert.InRange(pointer.y, 20, 1060);
		Assert.Equal(meter, GameObject.Find("Meter").GetComponent<Text>().text);
	}

	/// <summary>
	/// The line is drawn only at +1000: at -1000 the pad is on screen, and at +300 it is too near.
	/// Point 1 is the pad either way.
	/// </summary>
	[Theory]
	[InlineData(-1000, false)]
	[InlineData(1000, true)]
	[InlineData(300, false)]
	public void Line_DrawnToTheTargetOnlyWhileOffScreenAndFar(float behind, bool drawn) {
		Vector3 pad = Controls.getLanding_Pad().transform.position;
		Player.transform.position = pad + new Vector3(0, 0, behind);
		Run("- 2");
		LineRenderer line = Object.FindObjectOfType<LineRenderer>();
		Assert.Equal(drawn, line.enabled);
		Assert.Equal(pad, line.GetPosition(1));
		if (drawn)
			Assert.Equal(Player.transform.position, line.GetPosition(0));
	}

	[Fact]
	public void Pause_EscapeFreezesAndResumes_ButtonsResumeRestartAndQuit() {
		Run("E 30");
		Run("Escape");
		// timeScale 0 freezes the ship's z; clicking Resume with no menu open returns a "no
		// button" reply instead of acting.
		Assert.True(GameObject.Find("PauseMenuUI") != null && Time.timeScale == 0);
		float z = Player.transform.position.z;
		Run("- 30");
		Assert.Equal(z, Player.transform.position.z);
		Run("Escape");
		Assert.Null(GameObject.Find("PauseMenuUI"));
		Assert.StartsWith("no button", Run("click Resume"));
		Run("Escape");
		Run("click Resume");
		Assert.True(GameObject.Find("PauseMenuUI") == null && Time.timeScale == 1);
		GameObject ship = Player;
		Run("Escape");
		Run("click Restart");
		Assert.True(ship == null);
		Run("Escape");
		Assert.NotNull(GameObject.Find("PauseMenuUI"));
		Run("click Quit");
		Assert.True(Host.Quitting);
	}

	[Fact]
	public void Sounds_KeptAcrossLoads_PlayAndStopByName_WarnOnUnknownNames() {
		AudioManager kept = AudioManager.instance;
		Host.Load("Pacem2019");
		Run("-");
		// A reload must leave the first AudioManager as the only one; Play and Stop of an unknown
		// name each log one warning.
		Assert.Same(kept, Object.FindObjectsOfType<AudioManager>().Single());
		Assert.True(Playing("ShipSound"));
		kept.Stop("ShipSound");
		Assert.False(Playing("ShipSound"));
		kept.Play("Nope");
		kept.Stop("Nope");
		Assert.Equal(2, Log.ToString().Split('\n').Count(l => l.Contains("Sound: Nope not found!")));
	}

	[Fact]
	public void Traffic_ShipsSpawnAfterADelay_FlyForward_AndGoAtTheKillPointOrOnContact() {
		// No ship exists after 60 frames, one lies beyond z 8000 by frame 360, and it is gone 210
		// frames later; a ship the player is moved onto goes within one frame.
		Run("- 60");
		Assert.Empty(Object.FindObjectsOfType<AIShipScript>());
		Run("- 300");
		AIShipScript first = Object.FindObjectsOfType<AIShipScript>().First();
		Assert.Equal("Ai Ship(Clone)", first.name);
		Assert.True(first.transform.position.z > 8000);
		Run("- 210");
		Assert.True(first == null);
		AIShipScript hit = Object.FindObjectsOfType<AIShipScript>().First();
		Player.transform.position = hit.transform.position;
		Run("-");
		Assert.True(hit == null);
	}

	[Fact]
	public void WaypointShip_VisitsEachNodeInTurnAndWraps() {
		Transform ship = Object.FindObjectOfType<ShipEngine>().transform;
		Transform[] nodes = GameObject.Find("Path").GetComponentsInChildren<Gizmo>().Select(g => g.transform).ToArray();
		var visited = new System.Collections.Generic.List<int>();
		// Runs up to 1500 frames, noting each node within 120 units and skipping repeats of the
		// last; 0,1,2,3,0 shows the four-node loop wraps.
		for (int frame = 0; frame < 60 * 25 && visited.Count < 5; frame++) {
			Host.Frame();
			int near = System.Array.FindIndex(nodes, n => Vector3.Distance(n.position, ship.position) < 120);
			if (near >= 0 && (visited.Count == 0 || visited[^1] != near))
				visited.Add(near);
		}
		Assert.Equal(new[] { 0, 1, 2, 3, 0 }, visited);
	}

	[Fact]
	public void Gizmos_PathDrawsAClosedLoopWithSpheres_NodesDrawTheirOwn() {
		Vector3[] nodes = GameObject.Find("Path").GetComponentsInChildren<Gizmo>().Select(g => g.transform.position).ToArray();
		// Four lines are drawn, including the closing one from the last node back to the first.
		Assert.Contains($"line {nodes[3]} {nodes[0]} {Color.green}", Gizmos.Drawn);
		Assert.Equal(4, Gizmos.Drawn.Count(d => d.StartsWith("line")));
		Assert.Equal(4, Gizmos.Drawn.Count(d => d.Contains(" 2000.8 ")));
		Assert.Contains($"sphere {nodes[2]} 0.75 {Color.yellow}", Gizmos.Drawn);
	}

	[Fact]
	public void Plantage_BobsAt100ASecondBetween8000And30000() {
		Transform plantage = GameObject.Find("Plantage").transform;
		float y = plantage.position.y;
		Run("- 60");
		Assert.Equal(y + 100, plantage.position.y, 1);
		// Reversing at 30000, one frame up then 60 down gives 30000 + 100/60 - 100.
		plantage.position = new Vector3(0, 30000, 0);
		Run("- 61");
		Assert.Equal(30000 + 100 / 60f - 100, plantage.position.y, 1);
	}

	[Fact]
	public void Buildings_MeasureTheGroundAndLogTheBoardPositions() {
		string log = Log.ToString();
		Assert.Contains("Ground size X: 50000 Y:10 Z:70000", log);
		Assert.Contains("XXXXXX cur_pos_x: -14000 cur_pos_y -34000 COUNTER: 1", log);
		Assert.Contains("YYYYYcur_pos_x: -12776 cur_pos_y -32776 COUNTER: 3", log);
	}

	[Fact]
	public void Ball_MovesLeftToTheClampAndBouncesBack_ResetsBelowY20_AndLogsHittingSkydrape() {
		Transform ball = GameObject.Find("Ball").transform;
		Run("- 60");
		float x = ball.position.x;
		Host.Frame();
		// A step of 140/60 per frame, rightward here and leftward 60 frames later, shows the turn;
		// below y 20 the ball is put back at 900.
		Assert.Equal(x + 140 / 60f, ball.position.x, 3);
		Assert.Contains("Colliding skydrape", Log.ToString());
		Run("- 60");
		x = ball.position.x;
		Host.Frame();
		Assert.Equal(x - 140 / 60f, ball.position.x, 3);
		ball.position = new Vector3(x, 10, ball.position.z);
		Host.Frame();
		Assert.Equal(900, ball.position.y);
	}
}
