/*
 * Handles clicks on the pause overlay. On mouse release, and only while the game is paused and
 * this object is active, it hit-tests each button's screen rectangle. It then resumes play,
 * returns to the menu, or restarts the current scene through the Loading scene.
 */
using UnityEngine;

public class GamePause : MonoBehaviour {
	public GUITexture bg;
	public GUITexture closeBtn;
	public GUITexture homeBtn;
	public GUITexture resetBtn;
	public GUITexture mgBtn;
	
	void Start () {
		bg.pixelInset = new Rect(0f,0f, Screen.width,Screen.height);
	}
	
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			if(GameManager.gamePause&&gameObject.activeInHierarchy){
				MouseClicked(Input.mousePosition);	
			}
		}
	}
	
	
	void MouseClicked(Vector3 pos){
		//---------------------------close
		if (closeBtn.GetScreenRect().Contains(pos)) {
			Timer.isStarted = true;
			Time.timeScale = 1;
			GameManager.gamePause =false;
			GameManager.mee.pausePage.transform.position=new Vector3(0,2f,0);
			GameManager.mee.pausePage.SetActive(false);
			GameManager.mee.mobileControls.SetActive(true);
		}
		
		//----------------------HOME
		if (homeBtn.GetScreenRect().Contains(pos)) {
			// Time scale is set back to 1 before each scene change, because the 0 set on pause is
			// global and would otherwise carry into the loaded scene.
			Time.timeScale = 1;
			Loading.levelName="Menu";
			Application.LoadLevel ("Loading");
		}
		//-----------reset
		if (resetBtn.GetScreenRect().Contains(pos)) {
			Time.timeScale = 1;
			GameManager.gamePause =false;
			Loading.levelName=Application.loadedLevelName;
			Application.LoadLevel ("Loading");
		}
		if (mgBtn.GetScreenRect().Contains(pos)) {
			PromiseAdsManager.Instance.ShowMoreGamesNew();
			}
	}
}
