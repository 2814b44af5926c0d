/*
 * Plays the level scenes through Play and checks what can be seen from outside: which vehicle gets
 * control after the intro tap, the countdown timer, the pause page, the cameras, parking, crashes,
 * and the road triggers and AI actors. Each Play resets the engine and restores the game's static
 * fields. Because of that, tests share no state, but a static value set after construction, such
 * as TruckSelection.selectedTruck, carries into the next Load. Checks read component fields found
 * by object name, or the printed Lines, where sounds, animations and ads appear as short tagged
 * strings. Most Wait times land just before or just after a scene's delayed step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Waits 0.2 seconds so the intro objects exist before the tap. The tap on gameInstructions1 is
	/// what hands over control and starts the timer, as the first test shows.
	/// </summary>
	static Play Started(string level) => new Play(level).Wait(0.2f).Tap("gameInstructions1");

	/// <summary>
	/// A vehicle counts as controlled only when both its axis and mobile controllers allow it;
	/// either one alone is not enough.
	/// </summary>
	static bool Controlled(Play play, string name) =>
		play.Get<AxisCarController>(name).canControl && play.Get<MobileCarController>(name).canControl;

	[Fact]
	public void LevelSpawnsTheSelectedTruckAndTheIntroGivesControl()
	{
		// Before the intro tap the truck is already placed, but neither of its controllers accepts
		// input.
		var play = new Play("level1").Wait(0.2f);
		Assert.Equal(6000, play.Get<Rigidbody>("PlayerTruck").mass);
		Assert.Equal(Vector3.zero, play.Find("PlayerTruck").transform.position);
		Assert.Equal("Drive the 18 Wheeler Truck \n and reach the destination safely.", play.Get<GUIText>("introTxt").text);
		Assert.False(Controlled(play, "PlayerTruck"));
		play.Tap("gameInstructions1");
		Assert.False(play.Get<GUIText>("introTxt").enabled);
		Assert.False(play.Get<GUITexture>("gameInstructions1").enabled);
		// The timer starts at one minute and zero seconds.
		Assert.Equal((1, 0, true), (Timer.mee.minute, Timer.mee.seconds, Timer.isStarted));
		Assert.True(Controlled(play, "PlayerTruck") && Controlled(play, "PlayerTrailer"));

		// In level2 the player starts in car1, so the intro tap gives control to the car and
		// leaves the truck and trailer without it.
		var car = Started("level2");
		Assert.True(Controlled(car, "car1"));
		Assert.False(Controlled(car, "PlayerTruck") || Controlled(car, "PlayerTrailer"));

		// Constructing without a scene lets selectedTruck be set after the constructor's static
		// reset and before the level loads; set any earlier, the reset would undo it. Truck 3
		// spawns with mass 8000, against 6000 for the default.
		var other = new Play();
		TruckSelection.selectedTruck = 3;
		Assert.Equal(8000, other.Load("level3").Wait(0.1f).Get<Rigidbody>("PlayerTruck").mass);
	}

	[Fact]
	public void TimerCountsDownWarnsAtTenSecondsAndFailsAtZero()
	{
		// One second after the intro tap, the 1:00 timer reads 00:59.
		var play = Started("level1").Wait(1);
		Assert.Equal("00:59", play.Get<GUIText>("timerGui").text);
		// After 49 seconds in total, 11 are left and no warning has played. The next second
		// reaches 10 left, and the times-up sound appears.
		play.Wait(48);
		Assert.DoesNotContain("sound timesUpSound", play.Lines);
		play.Wait(1);
		Assert.Contains("sound timesUpSound", play.Lines);
		// Ten more seconds reach 00:00, which moves timeUpDisplay to y 0.5.
		play.Wait(10);
		Assert.Equal("00:00", play.Get<GUIText>("timerGui").text);
		Assert.Equal(0.5f, play.Find("timeUpDisplay").transform.position.y);
		// LevelFailed loads between 2.5 and 2.9 seconds after zero, so the two waits bracket that
		// delay.
		play.Wait(2.5f);
		Assert.Equal("level1", play.Scene);
		play.Wait(0.4f);
		Assert.Equal("LevelFailed", play.Scene);
	}

	[Fact]
	public void PauseStopsTheLevelUntilClosed()
	{
		// Before the intro tap, pausing and then pressing backBtn leaves the game unpaused and
		// prints no brake sound, unlike the taps at the end of this test.
		var idle = new Play("level1").Wait(0.2f).Tap("pauseBtn").Tap("backBtn");
		Assert.False(GameManager.gamePause);
		Assert.DoesNotContain("sound breakSound", idle.Lines);

		var play = Started("level1").Wait(1.1f).Tap("pauseBtn");
		// Pausing sets the flag, stops the timer and sets timeScale to 0, so three seconds of
		// waiting leave the display at 00:59.
		Assert.Equal((true, false, 0f), (GameManager.gamePause, Timer.isStarted, Time.timeScale));
		Assert.True(play.Find("pausePage").activeInHierarchy);
		Assert.False(play.Find("mobileControls").activeInHierarchy);
		play.Wait(3);
		Assert.Equal("00:59", play.Get<GUIText>("timerGui").text);
		// Closing restores timeScale 1 and restarts the timer, and the 1.1 seconds that follow
		// tick it on to 00:58.
		play.Tap("closeBtn").Wait(1.1f);
		Assert.Equal((false, true, 1f), (GameManager.gamePause, Timer.isStarted, Time.timeScale));
		Assert.False(play.Find("pausePage").activeInHierarchy);
		Assert.True(play.Find("mobileControls").activeInHierarchy);
		Assert.Equal("00:58", play.Get<GUIText>("timerGui").text);
		// Clears the log so only the lines from the next four taps are compared.
		play.Take();
		play.Tap("backBtn").Tap("handBreak").Tap("pauseBtn").Tap("mgBtn");
		Assert.Equal(new[] { "sound breakSound", "sound breakSound", "more games" }, play.Lines);
	}

	[Fact]
	public void PausePageLeavesThroughLoading()
	{
		// Home and reset both pass through the Loading scene, with Loading.levelName holding the
		// target. Going home also puts timeScale back to 1 after the pause set it to 0.
		var home = Started("level1").Tap("pauseBtn").Tap("homeBtn");
		Assert.Equal(("Loading", "Menu", 1f), (home.Scene, Loading.levelName, Time.timeScale));
		Assert.Equal("Menu", home.Wait(1.2f).Scene);
		// Reset reloads the same level, here level4, within 1.2 seconds of Loading appearing.
		var reset = Started("level4").Tap("pauseBtn").Tap("resetBtn");
		Assert.Equal(("Loading", "level4"), (reset.Scene, reset.Wait(1.2f).Scene));
	}

	[Fact]
	public void CameraButtonSwitchesCamerasWhileItIsOn()
	{
		// Each tap on camBtn swaps which of mainCamera and driverCam is enabled.
		var play = Started("level1").Tap("camBtn");
		Assert.False(play.Get<Camera>("mainCamera").enabled);
		Assert.True(play.Get<Camera>("driverCam").enabled);
		play.Tap("camBtn");
		Assert.True(play.Get<Camera>("mainCamera").enabled);
		Assert.False(play.Get<Camera>("driverCam").enabled);
		// In level2, where car1 is driven, the tap leaves mainCamera enabled.
		Assert.True(Started("level2").Tap("camBtn").Get<Camera>("mainCamera").enabled);
	}

	[Fact]
	public void ParkingNeedsBothChecksInPlace()
	{
		// At z 145 only one check is met, which prints "still not parked". The exact-match
		// DoesNotContain shows that the "parked" line itself is absent.
		var play = Started("level1").Drive("PlayerTruck", 0, 0, 145);
		Assert.Contains("still not parked", play.Lines);
		Assert.DoesNotContain("parked", play.Lines);
		play.Take();
		// At z 147 both checks are met. The only line ending in "parked" is "parked", so no second
		// "still not parked" is printed.
		play.Drive("PlayerTruck", 0, 0, 147);
		Assert.Equal(new[] { "parked" }, play.Lines.Where(l => l.EndsWith("parked")));
		Assert.Contains("animator PlayerTruckDoor DoorOpen", play.Lines);
		Assert.Equal((RigidbodyConstraints)126, play.Get<Rigidbody>("PlayerTruck").constraints);
		Assert.False(Controlled(play, "PlayerTruck") || Controlled(play, "PlayerTrailer"));
		play.Take();
		// Once control is gone, Drive is refused, and the log shows the refusal as its only line.
		play.Drive("PlayerTruck", 0, 0, 0);
		Assert.Equal(new[] { "refused: PlayerTruck has no control" }, play.Lines);
		// LevelComplete loads between 3.8 and 4.1 seconds after parking.
		play.Wait(3.8f);
		Assert.Equal("level1", play.Scene);
		play.Wait(0.3f);
		Assert.Equal("LevelComplete", play.Scene);
	}

	[Fact]
	public void CarDrivenIntoTheTrailerHandsControlToTheTruck()
	{
		// Without any tap, the level already opens the trailer door and points the main camera at
		// car1.
		var play = new Play("level2").Wait(0.2f);
		Assert.Contains("animation PlayerTrailerAnim doorOpen", play.Lines);
		Assert.Same(play.Find("car1").transform, play.Get<CarCameras>("mainCamera").target);
		// Driving car1 to z -16 puts it in the trailer: the car's controller and dynamics are
		// switched off, the truck door closes and truckTrigger is destroyed.
		play.Tap("gameInstructions1").Drive("car1", 0, 0, -16);
		Assert.False(play.Get<AxisCarController>("car1").enabled || play.Get<CarDynamics>("car1").enabled);
		Assert.Contains("animator PlayerTruckDoor DoorClose", play.Lines);
		Assert.Null(GameObject.Find("truckTrigger"));
		// Control passes to the truck and trailer between 2.8 and 3.1 seconds later, together with
		// the trailer door closing.
		play.Wait(2.8f);
		Assert.False(Controlled(play, "PlayerTruck"));
		play.Wait(0.3f);
		Assert.True(Controlled(play, "PlayerTruck") && Controlled(play, "PlayerTrailer"));
		Assert.Contains("animation PlayerTrailerAnim doorClose", play.Lines);
		// The truck then parks as in level1, and the level completes.
		play.Drive("PlayerTruck", 0, 0, 147).Wait(4.1f);
		Assert.Equal("LevelComplete", play.Scene);
	}

	[Fact]
	public void CarRolledOntoItsSideFailsTheLevelOnce()
	{
		// A roll of 350 degrees, 10 degrees from upright, is not treated as rolled over within
		// half a second.
		var lean = Started("level2");
		lean.Find("car1").transform.eulerAngles = new Vector3(0, 0, 350);
		Assert.DoesNotContain("call level failed", lean.Wait(0.5f).Lines);

		// Left upside down for two seconds, car1 prints the failure call exactly once, and
		// LevelFailed follows within another 1.1 seconds.
		var play = Started("level5");
		play.Find("car1").transform.eulerAngles = new Vector3(0, 0, 180);
		play.Wait(2);
		Assert.Single(play.Lines, l => l == "call level failed");
		Assert.Equal("LevelFailed", play.Wait(1.1f).Scene);
	}

	[Fact]
	public void CrashesFailTheLevel()
	{
		// Driving to x 20, z 58 causes a collision. "collided" is followed right away by the dash
		// sound, and the failure scene loads within 3.1 seconds.
		var play = Started("level1").Drive("PlayerTruck", 20, 0, 58);
		Assert.Equal(new[] { "collided", "sound dashSnd" }, play.Lines.SkipWhile(l => l != "collided").Take(2));
		Assert.Equal("LevelFailed", play.Wait(3.1f).Scene);

		// In level3, destroying the truck's CharacterJoint sets isLevelFailed within 2.9 seconds,
		// and LevelFailed loads 0.2 seconds after that.
		var joint = Started("level3");
		Object.Destroy(joint.Get<CharacterJoint>("PlayerTruck"));
		joint.Wait(2.9f);
		Assert.True(joint.Find("GameManager").GetComponent<GameManager>().isLevelFailed);
		Assert.Equal("LevelFailed", joint.Wait(0.2f).Scene);
	}

	[Fact]
	public void RoadTriggersStartTheTrainTheSignalsAndTheCameraYaw()
	{
		// At z 36 the train animator starts while the signals stay off. The train's sound comes
		// between 4.4 and 4.6 seconds later.
		var play = Started("level1").Drive("PlayerTruck", 0, 0, 36);
		Assert.True(play.Get<Animator>("train").enabled);
		Assert.False(play.Get<Animator>("signalFront").enabled);
		Assert.DoesNotContain("sound trainSnd", play.Wait(4.4f).Lines);
		Assert.Contains("sound trainSnd", play.Wait(0.2f).Lines);
		// z 62 turns on both signal animators, and z 80 sets the camera yaw to 30.
		play.Drive("PlayerTruck", 0, 0, 62);
		Assert.True(play.Get<Animator>("signalFront").enabled && play.Get<Animator>("signalBack").enabled);
		play.Drive("PlayerTruck", 0, 0, 80);
		Assert.Equal(30, play.Get<CarCameras>("mainCamera").yawAngle);
	}

	[Fact]
	public void AiCarDrivesItsRouteAndBrakesForThePlayer()
	{
		// The AI car drives without any intro tap. After 14 seconds in total it has printed the
		// line "2".
		var play = new Play("level1").Wait(3);
		var ai = play.Find("AiCar").transform;
		Assert.True(ai.position.z > 10);
		play.Wait(11);
		Assert.Contains("2", play.Lines);

		// Setting wayPointsId to 2 before the first frame keeps the AI car at its spawn, z 0.
		var off = new Play("level1");
		off.Get<WayPoints>("wayPoints").wayPointsId = 2;
		Assert.Equal(0, off.Wait(2).Find("AiCar").transform.position.z);

		// With car1 placed at (-40, 0, 10), the AI car brakes: speedInc drops to 0 and the car
		// stays at z 0.
		var brake = new Play("level2");
		brake.Find("car1").transform.position = new Vector3(-40, 0, 10);
		brake.Wait(2);
		Assert.Equal((0f, 0f), (brake.Get<AiCar>("AiCar").speedInc, brake.Find("AiCar").transform.position.z));
	}

	[Fact]
	public void WalkerWalksItsMarkersThenShoots()
	{
		// In twelve seconds the walker reaches three markers, each printing "triggered", and its
		// last animator line is shoot.
		var play = new Play("level1").Wait(12);
		Assert.Equal(3, play.Lines.Count(l => l == "triggered"));
		Assert.Equal("animator walker shoot", play.Lines.Last(l => l.StartsWith("animator")));
	}

	[Fact]
	public void CrashZoneSendsTheAiCarBackToItsSpawn()
	{
		// After one second the AI car has left z 0. Driving the truck into the crash zone at (16,
		// 0, 54) sends it back to within 2 of its spawn.
		var play = Started("level1").Wait(1);
		Assert.NotEqual(0, play.Find("AiCar").transform.position.z);
		play.Drive("PlayerTruck", 16, 0, 54);
		Assert.InRange(play.Find("AiCar").transform.position.z, 0, 2);

		// The zone is switched off for two seconds and then back on while the truck stays at its
		// spawn. The AI car stays beyond z 5, so reactivating the zone alone does not reset it.
		var late = new Play("level1");
		var zone = late.Find("crashZone");
		zone.SetActive(false);
		late.Wait(2);
		zone.SetActive(true);
		Assert.True(late.Wait(0.1f).Find("AiCar").transform.position.z > 5);
	}
}
