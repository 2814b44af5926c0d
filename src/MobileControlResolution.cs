/*
 * In-game control overlay. On start it stores itself in the static mee, gathers every child
 * GUITexture and rescales them from the ScreenWidth by ScreenHeight design size to the real
 * screen. Each mouse press is hit-tested against the pause, brake and camera buttons, and each
 * action requires the game to have started and not be paused.
 */
using UnityEngine;

public class MobileControlResolution : MonoBehaviour {
	float DivideX;
	float DivideY;
	float DivideWidth;
	float DivideHeight;
	public float ScreenWidth;
	public float ScreenHeight;
	
	public GUITexture[] allTextures;
	public AudioClip breakSound;
	//---------------
	public GUITexture accelBtn;
	public GUITexture backBtn;
	public GUITexture handBreak;
	public GUITexture optionBtn;
	public GUITexture gearUp;
	public GUITexture gearDown;
	public GUITexture pauseBtn;
	public GUIText speedTxt;

	public GUITexture camBtn;

	public int camIndx=1;
	public static MobileControlResolution mee;
	void Start () {
		mee=this;
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			MouseClicked(Input.mousePosition);	
		}
	}
	public	void SwitchCam(){
		// Toggles between the main and driver cameras found by tag, enabling one and disabling the
		// other; from camIndx 1 the main camera is switched off.
		if(camIndx==1){
			camIndx = 2;
			print("cam 1");
			GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled=false;
			GameObject.FindWithTag("driverCam").GetComponent<Camera>().enabled=true;
		}
		else if(camIndx==2){
			camIndx = 1;
			GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled=true;
			GameObject.FindWithTag("driverCam").GetComponent<Camera>().enabled=false;
			print("cam 2");
		}
	}
	void MouseClicked(Vector3 pos){
		//---------------------------Pauseee
		if (pauseBtn.GetScreenRect().Contains(pos)) {
			if(GameManager.gameHasStarted&&!GameManager.gamePause)
			{
				// Pausing stops the timer, shows the pause page at the origin, hides these
				// controls and sets timeScale to 0; GamePause's close button reverses each of
				// these steps.
				Timer.isStarted = false;
				GameManager.gamePause=true;
				GameManager.mee.pausePage.SetActive(true);
				GameManager.mee.pausePage.transform.position=new Vector3(0,0,0);
				GameManager.mee.mobileControls.SetActive(false);
				Time.timeScale=0;
			}
		}
		
		//----------Handbreak
		if (backBtn.GetScreenRect().Contains(pos)) {
			if(GameManager.gameHasStarted&&!GameManager.gamePause)
			{
				AudioSource.PlayClipAtPoint(breakSound,GameObject.FindWithTag("MainCamera").transform.position);
			}
		}
		//----------Handbreak
		if (handBreak.GetScreenRect().Contains(pos)) {
			if(GameManager.gameHasStarted&&!GameManager.gamePause)
			{
				AudioSource.PlayClipAtPoint(breakSound,GameObject.FindWithTag("MainCamera").transform.position);
			}
		}
		if (camBtn.GetScreenRect().Contains(pos)) {
			if(GameManager.gameHasStarted&&!GameManager.gamePause
				&&camBtn.enabled)
			{
				SwitchCam();
			}
		}
	}
	
	void SetUIResolution()
	{
		foreach (GUITexture button in allTextures) {
			// Each inset keeps its share of the screen: with ScreenWidth 1280, x 640 gives DivideX
			// 2, so on a 1920-wide screen it becomes 960.
			DivideX = ScreenWidth / button.pixelInset.x;
			DivideY = ScreenHeight / button.pixelInset.y;
			DivideWidth = ScreenWidth / button.pixelInset.width;
			DivideHeight = ScreenHeight / button.pixelInset.height;
			
			button.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY, Screen.width / DivideWidth, Screen.height / DivideHeight);
		}
	}
}
