/*
 * Plays the game's scripts on the frame loop and checks the shared static counts, preferences, GUI
 * draws and transforms they leave behind. xUnit makes a new instance for each test, so the
 * constructor runs before every one. It empties the scene and the prefs and zeroes each static the
 * tests read, because statics outlive a test; the assembly attribute turns off parallel runs for
 * the same reason. Each test builds its objects, runs one Scene.Frame so each script's Start has
 * run, then sends messages, runs more frames and asserts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the scripts on the stand-in's frame loop, from an empty scene.</summary>
public class ScriptTests
{
	/// <summary>
	/// The player's boat, tagged PlayerCar; hull is its plain Collider, which the tests pass to
	/// triggers as the entering collider.
	/// </summary>
	private readonly GameObject boat;

	private readonly Collider hull;

	public ScriptTests()
	{
		Scene.Clear();
		PlayerPrefs.DeleteAll();
		CarMain1.time = 0f;
		CarMain1.score = 0;
		CarMain1.checkpoints = 0;
		CarMain1.totalcheckpoint = 0;
		CarMain1.totalparking = 0;
		CarMain1.reverse_bool = false;
		CarMain1.speedcount = 0;
		bonus.bonuscount = 0;
		cleartime.timeadded_bool = false;
		laps.AI1Laps = 0;
		boat = Make("boat", "PlayerCar");
		hull = boat.AddComponent<Collider>();
	}

	private static GameObject Make(string name, string tag = "Untagged", bool active = true)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.SetActive(active);
		return made;
	}

	private void Frames(int count, float step)
	{
		for (int i = 0; i < count; i++)
		{
			Scene.Frame(step);
		}
	}

	[Fact]
	public void CheckpointsAddTimeAndScoreAndTheSecondSetsTheFlag()
	{
		// The constructor does not reset clear1.checkpointcount or clear5.checkpointcount, so this
		// test sets both itself.
		clear1.checkpointcount = 1;
		GameObject first = Make("gate 1");
		first.AddComponent<clear1>().checkpoint = Make("marker 1");
		GameObject second = Make("gate 2");
		second.AddComponent<clear1>().checkpoint = Make("marker 2");
		clear5.checkpointcount = 10;
		GameObject[] replayed = Enumerable.Range(0, 10).Select(i => Make("clear5 gate " + i)).ToArray();
		foreach (GameObject gate in replayed)
		{
			gate.AddComponent<clear5>().checkpoint = Make("clear5 marker");
		}
		Scene.Frame(0.1f);

		// A collider on an untagged rock changes nothing and leaves the gate active.
		first.SendMessage("OnTriggerEnter", Make("rock").AddComponent<Collider>());
		Assert.Equal(0, CarMain1.score);
		Assert.True(first.activeSelf);

		first.SendMessage("OnTriggerEnter", hull);
		Assert.Equal(10f, CarMain1.time);
		Assert.Equal(10, CarMain1.score);
		Assert.Equal(1, CarMain1.totalcheckpoint);
		// checkpoints was 0 before the contact, so -1 shows the gate took one off; the checkpoints
		// pref stays empty after the first of two gates.
		Assert.Equal(-1, CarMain1.checkpoints);
		Assert.False(first.activeSelf);
		Assert.Null(GameObject.Find("marker 1"));
		Assert.Equal("", PlayerPrefs.GetString("checkpoints"));

		second.SendMessage("OnTriggerEnter", hull);
		Assert.Equal(20, CarMain1.score);
		Assert.Equal("true", PlayerPrefs.GetString("checkpoints"));

		// Emptied so that the next assertion depends only on the ten clear5 gates, whose count was
		// set to 10.
		PlayerPrefs.SetString("checkpoints", "");
		foreach (GameObject gate in replayed)
		{
			gate.SendMessage("OnTriggerEnter", hull);
		}
		Assert.Equal("true", PlayerPrefs.GetString("checkpoints"));
	}

	[Fact]
	public void TimeCheckpointRaisesTheBannerForOneSecond()
	{
		boat.AddComponent<ParkingTracker>();
		GameObject gate = Make("time gate");
		gate.AddComponent<cleartime>().checkpoint = Make("marker");
		Scene.Frame(0.1f);

		gate.SendMessage("OnTriggerEnter", hull);
		Assert.Equal(10f, CarMain1.time);
		Assert.Equal(10, CarMain1.score);
		Assert.False(gate.activeSelf);
		// Half a second after the contact the banner flag is up and drawn, and a second after it
		// is down. GUI.draws holds only the latest frame's draws, so the last check looks at that
		// frame alone.
		Scene.Frame(0.5f);
		Assert.True(cleartime.timeadded_bool);
		Assert.Contains(GUI.draws, d => d.texture != null && d.texture.name == "addedtime");
		Scene.Frame(0.5f);
		Assert.False(cleartime.timeadded_bool);
		Assert.DoesNotContain(GUI.draws, d => d.texture != null && d.texture.name == "addedtime");
	}

	[Fact]
	public void PickupsBonusUpToTenAndCoinsScore()
	{
		GameObject pickup = Make("bonus");
		pickup.AddComponent<bonus>().pickupObject = Make("clock");
		GameObject coinObject = Make("coin");
		coinObject.AddComponent<coin>();
		// bonuscount starts at 10 here; ten contacts give 50 s in all, and the eleventh adds none.
		bonus.bonuscount = 10;
		Scene.Frame(0.1f);

		for (int i = 0; i < 10; i++)
		{
			pickup.SendMessage("OnTriggerEnter", hull);
		}
		Assert.Equal(50f, CarMain1.time);
		pickup.SendMessage("OnTriggerEnter", hull);
		Assert.Equal(50f, CarMain1.time);

		// The coin adds 10 to the score, sets coinsound to 1 and switches its own object off.
		coinObject.SendMessage("OnTriggerEnter", hull);
		Assert.Equal(10, CarMain1.score);
		Assert.Equal(1, PlayerPrefs.GetInt("coinsound"));
		Assert.False(coinObject.activeSelf);
	}

	[Fact]
	public void ParkingPastFourSecondsClearsOnceAndMetalCrashes()
	{
		ParkingTracker parking = boat.AddComponent<ParkingTracker>();
		parking.animated1 = Make("jetski 1", active: false);
		parking.animated2 = Make("jetski 2", active: false);
		parking.animated3 = Make("jetski 3", active: false);
		parking.crasheffect = Make("crash effect", active: false);
		PlayerPrefs.SetString("jetski2", "true");
		PlayerPrefs.SetString("jetski3", "true");
		Scene.Frame(0.1f);
		Assert.Equal("addedtime", parking.Timeadded_tex.name);

		// Three seconds on the plane, then a collision tagged crossed; one more frame leaves the
		// timer at 0.
		boat.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("plane", "parking plane") });
		Frames(6, 0.5f);
		boat.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("line", "crossed") });
		Scene.Frame(0.5f);
		Assert.Equal(0f, parking.timer);

		// Back on the plane: nine frames of 0.5 s give 4.5 s and no parking yet, the tenth counts
		// it, and two more leave the count at 1, so a clear is counted once.
		boat.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("plane", "parking plane") });
		Frames(9, 0.5f);
		Assert.Equal(4.5f, parking.timer);
		Assert.Equal(0, CarMain1.totalparking);
		Scene.Frame(0.5f);
		Assert.Equal(1, CarMain1.totalparking);
		Frames(2, 0.5f);
		Assert.Equal(1, CarMain1.totalparking);
		Assert.Equal("true", PlayerPrefs.GetString("clear"));
		Assert.True(ParkingTracker.clearbool);
		// Of the three jetski objects only jetski 2 is shown, even though the jetski3 pref is also
		// set.
		Assert.False(parking.animated1.activeSelf);
		Assert.True(parking.animated2.activeSelf);
		Assert.False(parking.animated3.activeSelf);

		boat.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("pier", "Metal") });
		Assert.True(ParkingTracker.crashbool);
		Assert.False(ParkingTracker.clearbool);
		Assert.Equal("true", PlayerPrefs.GetString("crashed"));
		Assert.True(parking.crasheffect.activeSelf);
	}

	[Fact]
	public void CheckpointParkingWaitsForTheCheckpointsFlag()
	{
		CheckpointTracker parking = boat.AddComponent<CheckpointTracker>();
		parking.showtex = new Texture { name = "clear the checkpoints" };
		parking.animated1 = Make("jetski 1", active: false);
		PlayerPrefs.SetString("jetski1", "true");
		Collision plane = new Collision { gameObject = Make("plane", "parking plane") };
		Scene.Frame(0.1f);

		// Without the checkpoints pref the timer stays 0 and the showtex hint is drawn; two frames
		// later it is gone.
		boat.SendMessage("OnCollisionEnter", plane);
		Frames(5, 0.5f);
		Assert.Equal(0f, parking.timer);
		Assert.Contains(GUI.draws, d => d.texture == parking.showtex);
		Frames(2, 0.5f);
		Assert.DoesNotContain(GUI.draws, d => d.texture == parking.showtex);

		// With the pref set, a fresh landing and 5 s of frames park the boat and show jetski 1,
		// whose pref is set.
		PlayerPrefs.SetString("checkpoints", "true");
		boat.SendMessage("OnCollisionEnter", plane);
		Frames(10, 0.5f);
		Assert.Equal(1, CarMain1.totalparking);
		Assert.Equal("true", PlayerPrefs.GetString("clear"));
		Assert.True(parking.animated1.activeSelf);
	}

	/// <summary>
	/// Each row gives the reverse flag, speedcount and the expected z after one 1 s frame. The rows
	/// bracket a threshold: going forward, 29 slides 2 and 30 slides 10; in reverse, 12 slides -2
	/// and 13 slides -10.
	/// </summary>
	[Theory]
	[InlineData(false, 30, 10f)]
	[InlineData(false, 29, 2f)]
	[InlineData(true, 13, -10f)]
	[InlineData(true, 12, -2f)]
	public void CrashSlidesByItsSpeedFlipsAndHidesTheControls(bool reverse, int speed, float slide)
	{
		Animation clips = boat.AddComponent<Animation>();
		animation effects = boat.AddComponent<animation>();
		effects.splash = Make("splash");
		string[] controls = { "acelerator", "reverse", "right", "left" };
		foreach (string tag in controls)
		{
			Make(tag, tag);
		}
		CarMain1.reverse_bool = reverse;
		CarMain1.speedcount = speed;
		// Only the crashed pref starts the crash reaction; no collision is sent.
		PlayerPrefs.SetString("crashed", "true");

		Scene.Frame(1f);

		Assert.Equal(slide, boat.transform.position.z, 3);
		Assert.True(clips.IsPlaying("flip"));
		Assert.All(controls, tag => Assert.Null(GameObject.FindWithTag(tag)));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ClearShowsVictoryAndHidesTheControlsAndScenery(bool crashedFirst)
	{
		boat.AddComponent<Animation>();
		animation effects = boat.AddComponent<animation>();
		effects.splash = Make("splash");
		effects.victory = Make("victory", active: false);
		string[] hidden = { "acelerator", "reverse", "right", "left", "simple", "navigation", "watereffect" };
		foreach (string tag in hidden.Append("animated"))
		{
			Make(tag, tag);
		}
		// A crash comes first, with two frames to react, to check that a clear still shows victory
		// afterwards.
		if (crashedFirst)
		{
			PlayerPrefs.SetString("crashed", "true");
			Frames(2, 0.1f);
		}
		PlayerPrefs.SetString("clear", "true");

		Scene.Frame(0.1f);

		Assert.True(effects.victory.activeSelf);
		Assert.All(hidden, tag => Assert.Null(GameObject.FindWithTag(tag)));
		// The object tagged animated stays active while the others are hidden.
		Assert.NotNull(GameObject.FindWithTag("animated"));
	}

	[Fact]
	public void AICarSteersAlongItsPathDrivesBrakesAndStopsAfterALap()
	{
		GameObject body = Make("AI1");
		Collider bodyCollider = body.AddComponent<Collider>();
		body.AddComponent<Rigidbody>();
		AudioSource engine = body.AddComponent<AudioSource>();
		AICarScript car = body.AddComponent<AICarScript>();
		car.breakingMesh = body.AddComponent<Renderer>();
		car.idleBreakLight = new Material();
		WheelCollider[] wheels = new WheelCollider[4];
		for (int i = 0; i < 4; i++)
		{
			wheels[i] = Make("wheel " + i).AddComponent<WheelCollider>();
			wheels[i].radius = 0.5f;
			wheels[i].rpm = 500f;
		}
		car.wheelFL = wheels[0];
		car.wheelFR = wheels[1];
		car.wheelRL = wheels[2];
		car.wheelRR = wheels[3];
		car.gearRatio = new int[] { 20, 50, 100, 400 };
		car.isControll = true;
		// GetComponentsInChildren on the path returns its own Transform at (30, 0, 30) before the
		// waypoint at (0, 0, 100), so the first target is the group itself.
		car.pathGroup = Make("path").transform;
		car.pathGroup.position = new Vector3(30f, 0f, 30f);
		Transform point = Make("waypoint").transform;
		point.position = new Vector3(0f, 0f, 100f);
		point.parent = car.pathGroup;
		GameObject finish = Make("finish line");
		finish.AddComponent<laps>();

		Scene.Frame(0.1f);
		// 10.607 is 15 × 30 / √(30² + 30²): the target's sideways share of its distance from the
		// car at the origin, times 15.
		Assert.Equal(10.607f, car.wheelFL.steerAngle, 3);
		Assert.Equal(0, car.currentPathObj);
		Assert.Equal(50f, car.wheelRL.motorTorque);
		Assert.Equal(0f, car.wheelRL.brakeTorque);
		Assert.Equal(1.8f, engine.pitch, 3);

		// Close to the first target the index moves to 1; close to the last one it wraps back to
		// 0.
		body.transform.position = new Vector3(25f, 0f, 25f);
		Scene.Frame(0.1f);
		Assert.Equal(1, car.currentPathObj);
		body.transform.position = new Vector3(0f, 0f, 90f);
		Scene.Frame(0.1f);
		Assert.Equal(0, car.currentPathObj);

		// A rear-left rpm of 1000 gives braking instead of drive; inSector brakes even at 500 rpm.
		wheels[2].rpm = 1000f;
		Scene.Frame(0.1f);
		Assert.Equal(0f, car.wheelRL.motorTorque);
		Assert.Equal(10f, car.wheelRL.brakeTorque);
		car.inSector = true;
		wheels[2].rpm = 500f;
		Scene.Frame(0.1f);
		Assert.Equal(0f, car.wheelRL.motorTorque);
		Assert.Equal(10f, car.wheelRL.brakeTorque);
		wheels[2].rpm = 2500f;
		Scene.Frame(0.1f);
		Assert.Equal(2.167f, engine.pitch, 3);

		// The body is named AI1, so laps counts it; the next frame's Update then steers to 45 and
		// brakes both rear wheels with 100.
		finish.SendMessage("OnTriggerEnter", bodyCollider);
		Scene.Frame(0.1f);
		Assert.Equal(1, laps.AI1Laps);
		Assert.Equal(45f, car.wheelFL.steerAngle);
		Assert.Equal(100f, car.wheelRL.brakeTorque);
		Assert.Equal(100f, car.wheelRR.brakeTorque);
	}

	[Fact]
	public void AIWheelTurnsSteersAndSitsOnTheSurfaceOrHangs()
	{
		GameObject axle = Make("axle");
		axle.transform.position = new Vector3(0f, 5f, 0f);
		WheelCollider collider = axle.AddComponent<WheelCollider>();
		collider.radius = 0.5f;
		collider.suspensionDistance = 0.3f;
		collider.rpm = 120f;
		collider.steerAngle = 20f;
		// The ray skips the axle's WheelCollider, so the ground 0.4 below the axle is the only
		// surface within reach.
		GameObject ground = Make("ground");
		ground.transform.position = new Vector3(0f, 4.6f, 0f);
		ground.AddComponent<Collider>();
		GameObject tyre = Make("tyre");
		tyre.AddComponent<AIWheelCoillider>().myWheelCollider = collider;

		Scene.Frame(0.02f);
		// 120 rpm is 720° a second, and 0.02 s of that is 14.4° about x; the y turn copies the
		// steer angle.
		Assert.Equal(14.4f, tyre.transform.localEulerAngles.x, 3);
		Assert.Equal(20f, tyre.transform.localEulerAngles.y, 3);
		// 5.1 is the hit at 4.6 plus the 0.5 radius.
		Assert.Equal(5.1f, tyre.transform.position.y, 3);

		// Raycast skips inactive objects, so with no surface the tyre hangs at 5 − 0.3 suspension
		// = 4.7.
		ground.SetActive(false);
		Scene.Frame(0.02f);
		Assert.Equal(4.7f, tyre.transform.position.y, 3);
	}

	[Fact]
	public void MoversMoveAsTheirScriptsSay()
	{
		string[] names = { "movement", "movement1", "movement2", "movement3", "PeriodicMover", "RapidMover", "ReverseMover", "SideSlider", "SpinningMover" };
		foreach (string name in names)
		{
			// Each mover type is looked up by name in the scripts' assembly, so it has to be a
			// top-level type with no namespace there.
			Make(name).AddComponent(typeof(animation).Assembly.GetType(name));
		}

		// Eight frames of 0.5 s give 4 s of motion.
		Frames(8, 0.5f);

		// Expected z for the first eight names in order; SpinningMover is checked by its turn and
		// its x instead.
		float[] z = { -4f, -20f, -48f, -4f, 3f, 80f, -40f, 0f };
		for (int i = 0; i < z.Length; i++)
		{
			Assert.Equal(z[i], GameObject.Find(names[i]).transform.position.z, 3);
		}
		Assert.Equal(40f, GameObject.Find("SideSlider").transform.position.x, 3);
		Transform spinner = GameObject.Find("SpinningMover").transform;
		Assert.Equal(120f, spinner.localEulerAngles.y, 3);
		// Its x is only bounded, between 1 and 8.
		Assert.InRange(spinner.position.x, 1f, 8f);
	}

	[Fact]
	public void ActivatorsSwitchOnForAnyColliderAndDestroyRemovesTheBoat()
	{
		Collider rock = Make("rock").AddComponent<Collider>();
		GameObject single = Make("switch");
		single.AddComponent<SingleObjectActivator>().@object = Make("bridge", active: false);
		GameObject multi = Make("switches");
		MultiObjectActivator lights = multi.AddComponent<MultiObjectActivator>();
		lights.@object = Make("light 1", active: false);
		lights.object2 = Make("light 2", active: false);
		lights.object3 = Make("light 3", active: false);
		GameObject whirlpool = Make("whirlpool");
		whirlpool.AddComponent<destroy>();
		Make("drifting boat", "boat");

		// The switches react to a rock's collider, not only the boat's. The whirlpool removes the
		// object tagged boat, and Destroy takes it out of Scene.objects, so FindWithTag finds
		// nothing.
		single.SendMessage("OnTriggerEnter", rock);
		multi.SendMessage("OnTriggerEnter", rock);
		whirlpool.SendMessage("OnTriggerEnter", hull);

		Assert.NotNull(GameObject.Find("bridge"));
		Assert.All(new[] { "light 1", "light 2", "light 3" }, name => Assert.NotNull(GameObject.Find(name)));
		Assert.Null(GameObject.FindWithTag("boat"));
	}

	[Fact]
	public void VictoryPlaysWinnAndTheLoadingSpinnerTurnsAndWraps()
	{
		GameObject victory = Make("victory");
		Animation clips = victory.AddComponent<Animation>();
		victory.AddComponent<playani>();
		rotate spinner = Make("loading").AddComponent<rotate>();
		spinner.load = new Texture();

		// Five frames give a rotAngle of 10, so 2 a frame; the loading icon is drawn turned by
		// -10, its rect centred on the 1200 × 800 screen.
		Frames(5, 0.1f);
		Assert.True(clips.IsPlaying("winn"));
		Assert.Equal(10f, spinner.rotAngle);
		var draw = GUI.draws.Single(d => d.texture == spinner.load);
		Assert.Equal(-10f, draw.rotation);
		Assert.Equal(Screen.width / 2f, draw.rect.x + draw.rect.width / 2f, 3);
		Assert.Equal(Screen.height / 2f, draw.rect.y + draw.rect.height / 2f, 3);

		// 181 frames in all would reach 362 at 2 a frame, past a full turn, and the angle is
		// expected back at 0.
		Frames(176, 0.1f);
		Assert.Equal(0f, spinner.rotAngle);
	}
}
