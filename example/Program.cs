// Plays one level through the game's own scripts on the Unity stand-in, doing the host's part:
// it builds the scene as the editor would, runs frames, and sends the contacts and wheel speeds
// that the engine's physics would.
using System;
using System.Linq;
using UnityEngine;

// Game seconds per frame. The same value feeds Scene.Frame and the wheel and car motion below, so
// the host's physics stays in step with the scripts' Time.deltaTime.
const float step = 0.5f;

// The GameObject constructor puts the object into Scene.objects, and the tag and active state are
// set afterwards. An inactive object gets no Start, Update or OnGUI from Scene.Frame, ignores
// SendMessage, and is skipped by GameObject.Find and FindWithTag.
GameObject Make(string name, string tag = "Untagged", bool active = true)
{
	GameObject made = new GameObject(name);
	made.tag = tag;
	made.SetActive(active);
	return made;
}

// The player's boat, its effects and the driving controls.
GameObject boat = Make("boat", "PlayerCar");
// Contact passes this plain Collider to each trigger as the entering collider, so the scripts see
// the boat, tagged PlayerCar, as its gameObject.
Collider hull = boat.AddComponent<Collider>();
boat.AddComponent<Animation>();
boat.AddComponent<CarMain1>();
animation effects = boat.AddComponent<animation>();
effects.victory = Make("victory", active: false);
effects.victory.AddComponent<Animation>();
effects.victory.AddComponent<playani>();
effects.splash = Make("splash");
ParkingTracker parking = boat.AddComponent<ParkingTracker>();
parking.load = new Texture { name = "parking bar" };
parking.crasheffect = Make("crash effect", active: false);
parking.animated1 = Make("jetski 1", active: false);
parking.animated2 = Make("jetski 2", active: false);
parking.animated3 = Make("jetski 3", active: false);
// One active object for each tag, named after it, so FindWithTag finds each one; the end of the
// run reports whether each is still active.
string[] hidden = { "acelerator", "reverse", "right", "left", "simple", "navigation", "watereffect" };
foreach (string tag in hidden)
{
	Make(tag, tag);
}
Make("animated", "animated");

// Checkpoints, pickups, the parking plane and the triggers.
GameObject gate1 = Make("checkpoint 1");
gate1.AddComponent<clear1>().checkpoint = Make("checkpoint 1 marker");
GameObject gate2 = Make("checkpoint 2");
gate2.AddComponent<clear1>().checkpoint = Make("checkpoint 2 marker");
GameObject timeGate = Make("time checkpoint");
timeGate.AddComponent<cleartime>().checkpoint = Make("time checkpoint marker");
GameObject pickup = Make("bonus");
pickup.AddComponent<bonus>().pickupObject = pickup;
GameObject coinObject = Make("coin");
coinObject.AddComponent<coin>();
GameObject plane = Make("parking plane", "parking plane");
GameObject whirlpool = Make("whirlpool");
whirlpool.AddComponent<destroy>();
Make("drifting boat", "boat");
GameObject bridgeSwitch = Make("bridge switch");
// @object escapes the C# keyword. The bridge starts inactive, so GameObject.Find reports it only
// once something activates it.
bridgeSwitch.AddComponent<SingleObjectActivator>().@object = Make("bridge", active: false);
GameObject lightSwitch = Make("light switch");
MultiObjectActivator lights = lightSwitch.AddComponent<MultiObjectActivator>();
lights.@object = Make("light 1", active: false);
lights.object2 = Make("light 2", active: false);
lights.object3 = Make("light 3", active: false);

// One obstacle for each mover.
Type[] moverTypes = { typeof(movement), typeof(movement1), typeof(movement2), typeof(movement3), typeof(PeriodicMover), typeof(RapidMover), typeof(ReverseMover), typeof(SideSlider), typeof(SpinningMover) };
// Each mover's object is named after its type, so Report can find it by Type.Name; a second object
// with the same name would make GameObject.Find return whichever comes first in Scene.objects.
foreach (Type mover in moverTypes)
{
	Make(mover.Name).AddComponent(mover);
}

// Two AI cars on a loop of waypoints, a finish line, and one wheel over the track.
GameObject finish = Make("finish line");
laps finishLine = finish.AddComponent<laps>();
// Physics.Raycast treats a plain Collider as a level surface at its transform's height, 0 here.
// The hull and the car bodies also carry plain Colliders at height 0, while WheelColliders are
// never hit.
Make("track").AddComponent<Collider>();

// Each wheel is its own object at height 0.5 and is not parented to the car, so it stays put while
// the car body moves; the motion step below reads its radius.
WheelCollider Wheel(string name)
{
	GameObject wheel = Make(name);
	wheel.transform.position = new Vector3(0f, 0.5f, 0f);
	WheelCollider collider = wheel.AddComponent<WheelCollider>();
	collider.radius = 0.4f;
	collider.suspensionDistance = 0.3f;
	return collider;
}

// The car's scripts reach the Rigidbody and AudioSource through Component's accessors, which take
// the first matching component on the body.
AICarScript Car(string name, float x)
{
	GameObject body = Make(name);
	body.transform.position = new Vector3(x, 0f, 0f);
	body.AddComponent<Collider>();
	body.AddComponent<Rigidbody>();
	body.AddComponent<AudioSource>();
	AICarScript car = body.AddComponent<AICarScript>();
	car.breakingMesh = body.AddComponent<Renderer>();
	car.idleBreakLight = new Material { name = "brake light off" };
	car.activeBreakLight = new Material { name = "brake light on" };
	car.wheelFL = Wheel(name + " FL");
	car.wheelFR = Wheel(name + " FR");
	car.wheelRL = Wheel(name + " RL");
	car.wheelRR = Wheel(name + " RR");
	car.gearRatio = new int[] { 20, 40, 60, 80, 100 };
	car.topSpeed = 60f;
	car.isControll = true;
	car.Laps = finishLine;
	car.pathGroup = Make(name + " path").transform;
	car.pathGroup.position = new Vector3(x, 0f, 10f);
	// The x offsets are added to the car's x, and z is absolute; for AI2 at x 200 the points are
	// (240, 60), (200, 110) and (160, 60).
	float[,] points = { { 40f, 60f }, { 0f, 110f }, { -40f, 60f } };
	for (int i = 0; i < points.GetLength(0); i++)
	{
		Transform point = Make(name + " waypoint " + (i + 1)).transform;
		point.position = new Vector3(x + points[i, 0], 0f, points[i, 1]);
		// Parenting makes the waypoints visible to GetComponentsInChildren on pathGroup, which
		// returns the group's own Transform first and then the children in creation order.
		point.parent = car.pathGroup;
	}
	return car;
}

// laps counts a lap only for these exact object names, AI1 and AI2.
AICarScript[] cars = { Car("AI1", 0f), Car("AI2", 200f) };
GameObject tyre = Make("AI1 front left tyre");
// The tyre is a separate object whose script reads AI1's front-left WheelCollider; Report prints
// its height and its turn about x.
tyre.AddComponent<AIWheelCoillider>().myWheelCollider = cars[0].wheelFL;
rotate spinner = Make("loading").AddComponent<rotate>();
spinner.load = new Texture { name = "loading icon" };

// Set before the first Scene.Frame, so every script's Start already sees it.
CarMain1.checkpoints = 3;
PlayerPrefs.SetString("jetski2", "true");

// GUI.draws holds only the latest frame's OnGUI draws, because Scene.Frame clears it first.
// rotation is the sum of the RotateAroundPivot calls that script made in its OnGUI before the
// draw.
void Drawn()
{
	foreach (var draw in GUI.draws)
	{
		Console.WriteLine($"  drawn: {draw.texture?.name} at ({draw.rect.x}, {draw.rect.y}) {draw.rect.width} x {draw.rect.height}, turned {draw.rotation}");
	}
}

void Report()
{
	// A pref that was never set prints as an empty string or 0, since PlayerPrefs returns those
	// for missing keys.
	Console.WriteLine($"t={Time.time:0.0}s score {CarMain1.score}, time {CarMain1.time}, checkpoints {CarMain1.checkpoints}, totalcheckpoint {CarMain1.totalcheckpoint}, totalparking {CarMain1.totalparking}; prefs checkpoints \"{PlayerPrefs.GetString("checkpoints")}\", clear \"{PlayerPrefs.GetString("clear")}\", coinsound {PlayerPrefs.GetInt("coinsound")}");
	Console.Write("  movers:");
	foreach (Type mover in moverTypes)
	{
		// GameObject.Find skips inactive objects, so this needs every mover's object to stay
		// active.
		Transform moved = GameObject.Find(mover.Name).transform;
		Console.Write($" {mover.Name} ({moved.position.x:0.##}, {moved.position.z:0.##})");
	}
	Console.WriteLine($"; SpinningMover turned {GameObject.Find("SpinningMover").transform.localEulerAngles.y:0.#}");
	foreach (AICarScript car in cars)
	{
		Console.WriteLine($"  {car.gameObject.name}: steer {car.wheelFL.steerAngle:0.#}, motor {car.wheelRL.motorTorque}, brake {car.wheelRL.brakeTorque}, speed {car.currentSpeed}, waypoint {car.currentPathObj}, engine pitch {car.audio.pitch:0.00}");
	}
	Console.WriteLine($"  AI1 tyre at height {tyre.transform.position.y:0.##}, turned {tyre.transform.localEulerAngles.x:0.#}; loading spinner at {spinner.rotAngle}");
	Drawn();
}

// The boat's contacts, frame by frame; the AI cars cross the finish line while it parks.
int frame = 0;
// Sends OnTriggerEnter with the boat's hull to every script on the trigger; SendMessage ignores a
// trigger that is inactive, for example one a script has already switched off.
void Contact(GameObject trigger, string what)
{
	trigger.SendMessage("OnTriggerEnter", hull);
	Console.WriteLine($"t={Time.time:0.0}s the boat {what}: score {CarMain1.score}, time {CarMain1.time}, checkpoints {CarMain1.checkpoints}, totalcheckpoint {CarMain1.totalcheckpoint}, checkpoints pref \"{PlayerPrefs.GetString("checkpoints")}\", coinsound {PlayerPrefs.GetInt("coinsound")}");
}

// Runs until a script writes "true" to the clear pref, and frame == 0 forces the first pass. There
// is no frame limit, so the schedule below has to lead to a clear.
while (frame == 0 || PlayerPrefs.GetString("clear") != "true")
{
	frame++;
	// Frame 1 sends nothing, so each script's Start has run before the first contact. Messages go
	// before that frame's Scene.Frame, so at frame 2 Time.time reads 0.5.
	switch (frame)
	{
		case 2: Contact(gate1, "passes checkpoint 1"); break;
		case 3: Contact(gate2, "passes checkpoint 2"); break;
		case 4: Contact(timeGate, "passes the time checkpoint"); break;
		case 5: Contact(pickup, "picks up the bonus"); Contact(coinObject, "picks up the coin"); break;
		case 6:
			Contact(whirlpool, "enters the whirlpool");
			Contact(bridgeSwitch, "hits the bridge switch");
			Contact(lightSwitch, "hits the light switch");
			Console.WriteLine($"  drifting boat {(GameObject.FindWithTag("boat") == null ? "destroyed" : "still there")}; bridge active {GameObject.Find("bridge") != null}; lights active {GameObject.Find("light 1") != null}, {GameObject.Find("light 2") != null}, {GameObject.Find("light 3") != null}");
			break;
		case 8:
			// The tests expect ParkingTracker to write "true" to clear once the boat has stayed on
			// a plane tagged parking plane for more than four seconds, on the tenth frame of 0.5
			// s, and that ends the loop.
			boat.SendMessage("OnCollisionEnter", new Collision { gameObject = plane });
			Console.WriteLine($"t={Time.time:0.0}s the boat lands on the parking plane");
			break;
		// GetComponent returns the first component that is a Collider. The body's plain Collider
		// is its only one, because the WheelColliders sit on their own objects.
		case 10: finish.SendMessage("OnTriggerEnter", cars[0].gameObject.GetComponent(typeof(Collider))); break;
		case 12: finish.SendMessage("OnTriggerEnter", cars[1].gameObject.GetComponent(typeof(Collider))); break;
	}
	// Runs Start for new scripts, then Update, due Invokes and OnGUI, so the scripts react to this
	// frame's messages within the same frame.
	Scene.Frame(step);
	// The physics: torque turns the wheels, and the car rolls and turns with them.
	foreach (AICarScript car in cars)
	{
		// Motor torque minus brake torque, times 4 and times the step, is added to the rear-left
		// rpm, which is floored at 0. Example: 50 motor torque, no brake, from 0 rpm gives 50 × 4
		// × 0.5 = 100 rpm.
		float rpm = Math.Max(0f, car.wheelRL.rpm + (car.wheelRL.motorTorque - car.wheelRL.brakeTorque) * 4f * step);
		car.wheelFL.rpm = car.wheelFR.rpm = car.wheelRL.rpm = car.wheelRR.rpm = rpm;
		// Distance rolled this step is circumference times revolutions per second times the step:
		// at 100 rpm with radius 0.4, 2π × 0.4 × 100 / 60 × 0.5 ≈ 2.09 m.
		float metres = 2f * MathF.PI * car.wheelRL.radius * rpm / 60f * step;
		// Turns by the distance over a 2.5 m wheelbase times the tangent of the front-left steer
		// angle, converted to degrees: 2.09 m at 45° gives 2.09 / 2.5 × 1 ≈ 0.84 rad ≈ 48°. With
		// no steer there is no turn.
		car.transform.Rotate(0f, metres / 2.5f * MathF.Tan(car.wheelFL.steerAngle * MathF.PI / 180f) * 180f / MathF.PI, 0f);
		// Moves along the car's own forward axis after the turn, since Translate goes through the
		// transform's angles.
		car.transform.Translate(0f, 0f, metres);
	}
	// At this step, every second frame is once per game second.
	if (frame % 2 == 0)
	{
		Report();
	}
}
// One more frame after the clear, so scripts whose Update reacts to it have run before the final
// report.
Scene.Frame(step);
Report();
// Scene.objects.Find is used because GameObject.Find skips inactive objects; it returns the first
// object with that name.
foreach (string name in new[] { "victory", "jetski 1", "jetski 2", "crash effect", "splash", "animated" }.Concat(hidden))
{
	Console.WriteLine($"  at the end {name} is {(Scene.objects.Find(o => o.name == name).activeSelf ? "active" : "inactive")}");
}
// FindWithTag gives null when no active object has that tag.
Console.WriteLine($"Level cleared: clear \"{PlayerPrefs.GetString("clear")}\", victory {(effects.victory.activeSelf ? "shown" : "hidden")}, controls {(GameObject.FindWithTag("acelerator") == null ? "hidden" : "shown")}");
