/*
 * Runs one level of a truck-driving game. Start spawns the truck prefab picked in TruckSelection
 * at truckPos, finds its tagged parts, puts textures on the mobile buttons and sets up the camera,
 * animations and intro text by scene name. A click on the enabled instruction texture hands
 * control to the player and starts the Timer. From then on, Update fails the level once if the
 * truck loses its CharacterJoint, or if car1 rolls over in levels 2, 5 and 8. A successful
 * CheckParking freezes the rig, opens the doors and loads the LevelComplete scene after Invoke
 * delays of 3 and 1 seconds, while BeforeLevelFailed loads LevelFailed after 3 seconds.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
	#region Variable DECLARATION
	public int currentLevelScore;

	/// <summary>
	/// Static pause flag shared with other scripts. Static values survive scene loads, so Start
	/// resets it to false each time a level scene begins.
	/// </summary>
	public static bool gamePause;

	/// <summary>
	/// Pause menu root; Start hides it as its very last step.
	/// </summary>
	public GameObject pausePage;

	public GameObject mobileControls;

	/// <summary>
	/// PlayerTruck, PlayerTrailer, PlayerTruckDoor, PlayerGoods and PlayerTrailerAnim are all
	/// reassigned in Start by tag lookups on the spawned prefab, so anything set for them in the
	/// Inspector is replaced.
	/// </summary>
	public GameObject PlayerTruck;
	public GameObject PlayerTrailer;
	public GameObject PlayerTruckDoor;
	public GameObject PlayerGoods;
	public GameObject train;
	public GameObject signalFront;
	public GameObject signalBack;
	public GameObject PlayerTrailerAnim;
	/// <summary>
	/// Object carrying the CarCameras component that level setup, the parking sequence and the
	/// failure sequence retarget or reframe through GetComponent.
	/// </summary>
	public GameObject mainCamera;

	/// <summary>
	/// Spawn marker: the truck prefab is created at its position, and its y euler angle sets the
	/// prefab's heading.
	/// </summary>
	public GameObject truckPos;


	/// <summary>
	/// Second vehicle used only in the loading levels 2, 5 and 8, where the camera follows it and
	/// the player drives it; every other level deactivates it in StartGame.
	/// </summary>
	public GameObject car1;

	/// <summary>
	/// Static handle to this manager, assigned in Start rather than Awake. A script that reads it
	/// in its own Awake, or before this Start runs, gets null or a reference left from an earlier
	/// scene.
	/// </summary>
	public static GameManager mee;

	/// <summary>
	/// Tap-to-start textures. StartGame enables only element 0, and MouseClicked treats a click on
	/// any enabled element as dismissing the intro.
	/// </summary>
	public GUITexture[] gameInstructions;
	/// <summary>
	/// StartGame writes the level's intro message here and StartAfterIntro hides it.
	/// </summary>
	public GUIText introTxt;
	/// <summary>
	/// Scene name captured in Start. The switches in StartGame, StartAfterIntro and CheckIfParked
	/// all key on it, so a scene not named level1 to level15 matches none of their cases.
	/// </summary>
	private string loadedLevel;

	/// <summary>
	/// False from Start until the intro is dismissed, then true; static so other scripts can poll
	/// it.
	/// </summary>
	public static bool gameHasStarted;

	/// <summary>
	/// Time limit copied into Timer.mee when the intro is dismissed; for example, 2 and 30 set the
	/// timer's minute to 2 and seconds to 30.
	/// </summary>
	public int levelMinutes;
	public int levelSeconds; 

	/// <summary>
	/// Latch that runs the failure sequence only once per level: Update sets it before calling
	/// BeforeLevelFailed and skips both of its checks once it is true.
	/// </summary>
	public bool isLevelFailed;

	/// <summary>
	/// Set by CheckParking on a successful park; nothing in this class reads it.
	/// </summary>
	public bool isLevelComplete;
	#endregion

	#region	FUNCTIONS DECLARATION
	void Awake ()
	{
	}

	/// <summary>
	/// The order of steps matters here. The truck must be instantiated before the tag lookups, and
	/// the lookups must finish before the button textures and StartGame use the parts; the pause
	/// page is hidden last.
	/// </summary>
	void Start ()
	{
		gamePause = false;

		MenuCs.isPlayArea = true;
		isLevelFailed = false;
		
		gameHasStarted = false;

		mee = this;
		// The prefab path is built from the selected index. Index 0 loads Truck1, the same prefab
		// as index 1, and index 4 loads Truck4. The rotation spins the prefab about the vertical
		// axis by truckPos's y angle.
		if(TruckSelection.selectedTruck == 0)
		{
			Instantiate (Resources.Load ("Truck1"),truckPos.transform.position,Quaternion.AngleAxis (truckPos.transform.eulerAngles.y, new Vector3(0, 180, 0)));
		}else
		{
		Instantiate (Resources.Load ("Truck"+TruckSelection.selectedTruck),truckPos.transform.position,Quaternion.AngleAxis (truckPos.transform.eulerAngles.y, new Vector3(0, 180, 0)));
		}

		// FindWithTag returns one active object with the tag, or null if there is none. These
		// lookups therefore rely on the spawned prefab carrying each tag; a missing tag leaves the
		// field null, and later member calls on it throw.
		PlayerTruck=GameObject.FindWithTag("PlayerTruck");
		PlayerTrailer=GameObject.FindWithTag("PlayerTrailer");	
		PlayerTruckDoor=GameObject.FindWithTag("TruckDoor");
		PlayerGoods=GameObject.FindWithTag("Goods");
		PlayerTrailerAnim = GameObject.FindWithTag ("PlayerTrailerAnim");
		

		// Copies the button textures held by MobileControlResolution.mee onto the spawned truck's
		// MobileCarController, so that static reference must already be non-null when this Start
		// runs.
		PlayerTruck.GetComponent<MobileCarController>().throttleButton.texture = MobileControlResolution.mee.accelBtn;
		PlayerTruck.GetComponent<MobileCarController>().brakeButton.texture = MobileControlResolution.mee.backBtn;
		PlayerTruck.GetComponent<MobileCarController>().handbrakeButton.texture = MobileControlResolution.mee.handBreak;
		PlayerTruck.GetComponent<MobileCarController>().gearUpButton.texture = MobileControlResolution.mee.gearUp;
		PlayerTruck.GetComponent<MobileCarController>().gearDownButton.texture = MobileControlResolution.mee.gearDown;
		PlayerTruck.GetComponent<MobileCarController>().optionBtn.texture = MobileControlResolution.mee.optionBtn;

		// Application.loadedLevelName gives the active scene's name, such as "level3", which
		// selects the case in every level switch below.
		loadedLevel = Application.loadedLevelName;
		// Level setup comes after the truck lookups because StartGame configures the parts just
		// found.
		if(loadedLevel != null || loadedLevel != string.Empty)
			StartGame();

		pausePage.SetActive(false);
	}

	/// <summary>
	/// Public hook that sets the yaw of the camera reached through CarCameras.mee, for example from
	/// a UI control. It writes that static instance, not mainCamera's component.
	/// </summary>
	public void ChangeCamYawn (float angle)
	{
		CarCameras.mee.yawAngle = angle;
	}

	/// <summary>
	/// Prepares the scene before the intro is dismissed, using two repeated patterns. Truck levels
	/// aim the camera at the truck with height 3.4 and distance 7.5, fire the door's DoorClose
	/// trigger, switch CarDynamics to the mobile controller and deactivate car1. Loading levels 2,
	/// 5 and 8 aim the camera at car1, keep car1 and the trailer uncontrollable, hide the goods and
	/// play the trailer's doorOpen clip. Every case records its number in
	/// LevelSelection.selectedLevel, which Update reads.
	/// </summary>
	void StartGame()
	{
		// There is no default case: an unmatched scene name skips all of this setup, leaving car1
		// active and the camera as placed in the scene.
		switch(loadedLevel)
		{
		case "level1":
			print ("level 1");
			
			// Only level 1 turns the camera button on. Levels 2, 5 and 8 turn it off, and other
			// levels leave it as it was.
			MobileControlResolution.mee.camBtn.enabled = true;
			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			// The Animator is enabled before the trigger is set so that it can act on DoorClose.
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			// Level 1 alone then deactivates the door object entirely.
			PlayerTruckDoor.SetActive(false);
			
			introTxt.text = "Drive the 18 Wheeler Truck \n and reach the destination safely.";

			// Truck levels put CarDynamics on the mobile controller here; the loading levels skip
			// this call.
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			// Update's roll-over check depends on this number, so each case must set it to match
			// its scene.
			LevelSelection.selectedLevel = 1;

			// car1 is used only in the loading levels, so truck levels switch it off.
			car1.SetActive(false);
			break;
		case "level2":
			print ("level 2");
			// In loading levels car1 stays uncontrollable until StartAfterIntro enables its
			// controllers, and the trailer's axis controller is turned off here.
			MobileControlResolution.mee.camBtn.enabled = false;
			mainCamera.GetComponent<CarCameras>().target = car1.transform;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			car1.GetComponent<AxisCarController>().canControl = false;
			car1.GetComponent<MobileCarController>().canControl = false;
			PlayerGoods.SetActive(false);
			// Only truck selections 3 and 5 show the scene's baseStopper mesh. GameObject.Find
			// returns null when no active object has that name, so the scene must contain it
			// whenever those trucks are chosen.
			if(TruckSelection.selectedTruck == 3 || TruckSelection.selectedTruck == 5)
				GameObject.Find("baseStopper").GetComponent<MeshRenderer>().enabled = true;

			// Uses the legacy Animation component, not an Animator, so the clip is played directly
			// by name.
			PlayerTrailerAnim.animation.Play("doorOpen");

			introTxt.text = "Load the car into the truck \n Drive the 18 Wheeler Truck \n and reach the destination safely.";
			LevelSelection.selectedLevel = 2;
			break;
		// Level 3 matches level 1 apart from its text, and it keeps the door object active and
		// leaves the camera button unchanged.
		case "level3":
			print ("level 3");
			
			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			
			introTxt.text = "Drive the 18 Wheeler Truck \n and reach the destination safely.\n Don't forget to follow \n the traffic rules";
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			LevelSelection.selectedLevel = 3;

			car1.SetActive(false);
			break;
		case "level4":
			print ("level 4");
			
			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			
			introTxt.text = "Drive the 18 Wheeler Truck \n and reach the destination safely.\n Avoid obstacles";
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			LevelSelection.selectedLevel = 4;

			car1.SetActive(false);
			break;
		// Level 5 repeats the level 2 setup with a different intro text.
		case "level5":
			print ("level 5");
			
			MobileControlResolution.mee.camBtn.enabled = false;
			mainCamera.GetComponent<CarCameras>().target = car1.transform;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			car1.GetComponent<AxisCarController>().canControl = false;
			car1.GetComponent<MobileCarController>().canControl = false;
			PlayerGoods.SetActive(false);
			if(TruckSelection.selectedTruck == 3 || TruckSelection.selectedTruck == 5)
				GameObject.Find("baseStopper").GetComponent<MeshRenderer>().enabled = true;
			PlayerTrailerAnim.animation.Play("doorOpen");
			introTxt.text = "Load the car into the truck \n Drive the 18 Wheeler Truck \n and reach the destination safely.\n Do not enter construction area.";
			LevelSelection.selectedLevel = 5;

			break;
		// Levels 6 to 15 repeat the level 3 truck setup without a debug print, differing only in
		// intro text and the stored level number.
		case "level6":
			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			
			introTxt.text = "Drive the 18 Wheeler Truck \n and reach the destination safely.\n Avoid obstacles";
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			LevelSelection.selectedLevel = 6;

			car1.SetActive(false);
			break;
		case "level7":
			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			
			introTxt.text = "Drive the 18 Wheeler Truck \n and reach the destination safely.\n Don't forget to follow \n the traffic rules";
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			LevelSelection.selectedLevel = 7;

			car1.SetActive(false);
			break;
		// Level 8 is the third loading level, identical to level 5 apart from its debug print and
		// stored number.
		case "level8":
			print ("level 8");
			
			MobileControlResolution.mee.camBtn.enabled = false;
			mainCamera.GetComponent<CarCameras>().target = car1.transform;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			car1.GetComponent<AxisCarController>().canControl = false;
			car1.GetComponent<MobileCarController>().canControl = false;
			PlayerGoods.SetActive(false);
			if(TruckSelection.selectedTruck == 3 || TruckSelection.selectedTruck == 5)
				GameObject.Find("baseStopper").GetComponent<MeshRenderer>().enabled = true;
			PlayerTrailerAnim.animation.Play("doorOpen");
			introTxt.text = "Load the car into the truck \n Drive the 18 Wheeler Truck \n and reach the destination safely.\n Do not enter construction area.";
			LevelSelection.selectedLevel = 8;

			break;
		case "level9":

			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			
			introTxt.text = "Drive your truck safely \n wait on signal \n And Reach The Destination";
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			LevelSelection.selectedLevel = 9;

			car1.SetActive(false);
			break;
		case "level10":
			
			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			
			introTxt.text = "Drive your truck safely \n wait on signal \n And Reach The Destination";
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			LevelSelection.selectedLevel = 10;

			car1.SetActive(false);
			break;
		case "level11":
			
			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			
			introTxt.text = "Drive your truck safely \n wait on signal \n And Reach The Destination";
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			LevelSelection.selectedLevel = 11;

			car1.SetActive(false);
			break;
		case "level12":
			
			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			
			introTxt.text = "Drive your truck safely \n wait on signal \n And Reach The Destination";
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			LevelSelection.selectedLevel = 12;

			car1.SetActive(false);
			break;
		case "level13":
			
			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			
			introTxt.text = "Drive your truck safely \n wait on signal \n And Reach The Destination";
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			LevelSelection.selectedLevel = 13;

			car1.SetActive(false);
			break;
		case "level14":
			
			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			
			introTxt.text = "Drive your truck safely \n wait on signal \n And Reach The Destination";
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			LevelSelection.selectedLevel = 14;

			car1.SetActive(false);
			break;
		case "level15":
			
			mainCamera.GetComponent<CarCameras>().target = mee.PlayerTruck.transform;
			mainCamera.GetComponent<CarCameras>().height = 3.4f;
			mainCamera.GetComponent<CarCameras>().distance = 7.5f;
			PlayerTruckDoor.GetComponent<Animator> ().enabled = true;
			PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorClose");
			
			introTxt.text = "Drive your truck safely \n wait on signal \n And Reach The Destination";
			PlayerTruck.GetComponent<CarDynamics>().SetController("mobile");

			LevelSelection.selectedLevel = 15;

			car1.SetActive(false);
			break;
		}

		// This runs after the switch for every scene, including names that match no case, so the
		// first instruction texture becomes clickable and the intro can be dismissed.
		gameInstructions[0].enabled = true;
	}

	/// <summary>
	/// Called from MouseClicked when an enabled instruction is tapped. It hides the intro text,
	/// marks the game started, copies the level's time limit into Timer.mee and lets the player
	/// drive. Truck levels enable the truck and trailer controllers, and levels 2, 5 and 8 enable
	/// car1's. Timer.isStarted is set after the switch, so the timer runs even for an unmatched
	/// scene name, whose time limit is then never copied.
	/// </summary>
	public void StartAfterIntro()
	{
		introTxt.enabled = false;
		
		switch(loadedLevel)
		{
		// Each vehicle carries both a MobileCarController and an AxisCarController, and the
		// canControl flag of each one is switched on.
		case "level1":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		// In loading levels only car1 becomes controllable; the truck and trailer controllers are
		// not enabled here.
		case "level2":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			car1.GetComponent<MobileCarController>().canControl = true;
			car1.GetComponent<AxisCarController>().canControl = true;
			break;
		case "level3":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		case "level4":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		case "level5":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			car1.GetComponent<MobileCarController>().canControl = true;
			car1.GetComponent<AxisCarController>().canControl = true;
			break;
		case "level6":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		case "level7":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		case "level8":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			car1.GetComponent<MobileCarController>().canControl = true;
			car1.GetComponent<AxisCarController>().canControl = true;
			break;
		case "level9":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		case "level10":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		case "level11":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		case "level12":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		case "level13":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		case "level14":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		case "level15":
			gameHasStarted = true;
			Timer.mee.minute = levelMinutes;
			Timer.mee.seconds = levelSeconds;
			PlayerTruck.GetComponent<MobileCarController>().canControl = true;
			PlayerTruck.GetComponent<AxisCarController>().canControl = true;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = true;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = true;
			
			break;
		}
		
		Timer.isStarted=true;
	}

	private void ChangeTruckControllerToCar ()
	{
		
	}

	/// <summary>
	/// Final step of the park chain, run by Invoke from WaitForDoorOpen: it stops the timer and
	/// loads the LevelComplete scene.
	/// </summary>
	private void LevelComplete ()
	{
		Timer.isStarted = false;
		Application.LoadLevel("LevelComplete");
	}

	/// <summary>
	/// Failure entry point, public for other scripts and called by Update. It stops the timer and
	/// swings the camera out to yaw 125, distance 10 and height 7. It then loads LevelFailed 3
	/// seconds later through Invoke, whose delay counts scaled game time.
	/// </summary>
	public void BeforeLevelFailed ()
	{
		Timer.isStarted = false;
		mainCamera.GetComponent<CarCameras>().yawAngle = 125;
		mainCamera.GetComponent<CarCameras>().distance = 10;
		mainCamera.GetComponent<CarCameras>().height = 7;
		// Invoke finds LevelFailed by its name string, so renaming that method without changing
		// this string stops the scene change.
		Invoke ("LevelFailed", 3f);
	}
	
	private void LevelFailed ()
	{
		Application.LoadLevel("LevelFailed");
	}

	/// <summary>
	/// Second step of the park chain, run 3 seconds after CheckIfParked. It turns the camera to yaw
	/// 0, plays the trailer's doorOpen clip and schedules LevelComplete 1 second later, so a
	/// successful park reaches the LevelComplete scene about 4 seconds after CheckParking.
	/// </summary>
	private void WaitForDoorOpen ()
	{
		mainCamera.GetComponent<CarCameras>().yawAngle = 0;
		PlayerTrailerAnim.animation.Play("doorOpen");
		Invoke ("LevelComplete", 1f);
	}

	/// <summary>
	/// Locks the parked rig and starts the end sequence for the current scene. Truck levels freeze
	/// every position and rotation axis of truck and trailer, fire the door's DoorOpen trigger,
	/// clear all four controller flags, turn the camera to yaw 45 and schedule WaitForDoorOpen in 3
	/// seconds. Loading levels first enable car1's CarDynamics, Drivetrain, Axles and
	/// MobileCarController and set its mass to 950. They freeze only the truck and retarget the
	/// camera to car1, then run the same door, controller and timing steps.
	/// </summary>
	private void CheckIfParked()
	{
	// No default case: an unmatched scene name freezes nothing and schedules no end sequence,
	// though CheckParking has already set isLevelComplete and switched the camera.
	switch(loadedLevel)
	{ 
			case "level1":
			// OR-ing all six freeze flags pins the Rigidbody in place, so physics cannot move the
			// truck while the doors animate.
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			// Uses the static mee reference, which is this same instance once Start has run.
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			// The 3-second delay separates the door trigger from WaitForDoorOpen's camera turn and
			// trailer clip.
			Invoke ("WaitForDoorOpen", 3f);
		break;
		
		case "level2":

			// car1's driving components are switched on only once the park is confirmed, and its
			// Rigidbody mass is set to 950.
			car1.GetComponent<CarDynamics>().enabled = true;
			car1.GetComponent<Drivetrain>().enabled = true;
			car1.GetComponent<Axles>().enabled = true;
			car1.GetComponent<MobileCarController>().enabled = true;
			mee.car1.GetComponent<Rigidbody>().mass = 950f;

			// Only the truck is frozen in loading levels; the trailer's Rigidbody keeps its
			// current constraints.
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;

			// For the end sequence the camera follows car1 instead of the truck.
			mainCamera.GetComponent<CarCameras>().target=car1.transform;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
				Invoke ("WaitForDoorOpen", 3f);
			break;
			
		case "level3":
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
		case "level4":
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
			
		// Level 5 runs the same end sequence as level 2.
		case "level5":
			
			car1.GetComponent<CarDynamics>().enabled = true;
			car1.GetComponent<Drivetrain>().enabled = true;
			car1.GetComponent<Axles>().enabled = true;
			car1.GetComponent<MobileCarController>().enabled = true;
			mee.car1.GetComponent<Rigidbody>().mass = 950f;
			
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			
			mainCamera.GetComponent<CarCameras>().target=car1.transform;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
		
		// Levels 6 to 15 repeat the level 1 end sequence unchanged.
		case "level6":
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
		case "level7":
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
		
		// Level 8 runs the same end sequence as levels 2 and 5.
		case "level8":
			
			car1.GetComponent<CarDynamics>().enabled = true;
			car1.GetComponent<Drivetrain>().enabled = true;
			car1.GetComponent<Axles>().enabled = true;
			car1.GetComponent<MobileCarController>().enabled = true;
			mee.car1.GetComponent<Rigidbody>().mass = 950f;
			
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			
			mainCamera.GetComponent<CarCameras>().target=car1.transform;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
		
		case "level9":
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
		case "level10":
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
		case "level11":
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
		case "level12":
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
		case "level13":
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
		case "level14":
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
		case "level15":
			PlayerTruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			PlayerTrailer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			mee.PlayerTruckDoor.GetComponent<Animator>().SetTrigger("DoorOpen");
			PlayerTruck.GetComponent<MobileCarController>().canControl = false;
			PlayerTruck.GetComponent<AxisCarController>().canControl = false;
			PlayerTrailer.GetComponent<MobileCarController>().canControl = false;
			PlayerTrailer.GetComponent<AxisCarController>().canControl = false;
			mainCamera.GetComponent<CarCameras>().yawAngle = 45f;
			Invoke ("WaitForDoorOpen", 3f);
			break;
	}
	}

	/// <summary>
	/// Public, and not called from this class. It reads the static strings exposed by
	/// TruckFrontCheck and TruckBackCheck. Only when isfront equals "frontCollider" and isback
	/// equals "backCollider" does it mark the level complete, move the camera to index 2 through
	/// SwitchCam and run CheckIfParked; otherwise it just prints a message. isLevelComplete is set
	/// here but not tested, so each successful call schedules its own WaitForDoorOpen chain.
	/// </summary>
	public void CheckParking ()
	{
		if(TruckFrontCheck.isfront == "frontCollider" && TruckBackCheck.isback =="backCollider")
		{
			print ("parked");
			mee.isLevelComplete = true;
			// The index is assigned before SwitchCam is called, so the switch happens with index
			// 2.
			MobileControlResolution.mee.camIndx = 2;
			MobileControlResolution.mee.SwitchCam();
			ChangeTruckControllerToCar ();
			// CheckIfParked starts the Invoke chain that ends in the LevelComplete scene.
			CheckIfParked();
		}else
		{
			print ("still not parked");
		}
	}
	#endregion

	/// <summary>
	/// Failure checks run every frame from scene start, before the intro is dismissed, and the
	/// click check drives the intro. isLevelFailed gates both failure paths, so BeforeLevelFailed
	/// and its 3-second Invoke start only once.
	/// </summary>
	void Update ()
	{
		// A missing CharacterJoint on the truck counts as failure; GetComponent returns null once
		// the joint is gone, for example after Unity removes a broken joint. The spawned prefab
		// must therefore carry one from the start, or the level fails on the first frame.
		if(PlayerTruck.GetComponent<CharacterJoint>() == null && isLevelFailed == false)
		{
			isLevelFailed = true;
			BeforeLevelFailed ();
		}

		// The roll-over check applies only to the loading levels, identified by the number
		// StartGame stored.
		if(LevelSelection.selectedLevel == 2 || LevelSelection.selectedLevel == 5 || LevelSelection.selectedLevel == 8)
		{
			// Fails when car1's z (roll) angle is between 90 and 270 inclusive, meaning on its
			// side or upside down. eulerAngles reports 0 to 360, so a 30-degree lean either way
			// reads 30 or 330 and passes, while 90 or 180 fails.
			if(car1.transform.eulerAngles.z >= 90f)
			{
				if(car1.transform.eulerAngles.z <= 270)
				{
					if(isLevelFailed == false)
					{
						isLevelFailed = true;
						BeforeLevelFailed ();
						print ("call level failed");
					}
				}
			}
		}
		
		// Left button release. On touch devices Unity by default also reports the first touch as
		// mouse button 0.
		if (Input.GetMouseButtonUp(0))
		{
			MouseClicked(Input.mousePosition);
		}
	}

	/// <summary>
	/// Tests the click against every instruction texture; a hit on one that is still enabled
	/// disables it and calls StartAfterIntro. Because it is disabled first, later clicks on the
	/// same texture no longer count, so each enabled texture can end the intro only once.
	/// </summary>
	void MouseClicked (Vector3 pos) {

		for (int i = 0; i < gameInstructions.Length; i++)
		{
			// Rect.Contains with a Vector3 uses only x and y. The click is compared against the
			// texture's rectangle from GetScreenRect, which uses the same screen-pixel space as
			// Input.mousePosition.
			if(gameInstructions[i].GetScreenRect().Contains(pos) && gameInstructions[i].enabled == true )
			{
				gameInstructions[i].enabled = false;
				StartAfterIntro();
			}
		}
	}
}
