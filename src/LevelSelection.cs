/*
 * Level-selection screen. It ensures at least one level is unlocked and hides the lock overlay of
 * each unlocked level. On a click on an unlocked button it stores that button's 1-based number in
 * the static selectedLevel, which Loading and the result screens read, then fades out to truck
 * selection.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	public GUITexture Bg;
	public GUITexture backBtn;
	public GUITexture[] levels;
	public GUITexture[] levelsL;
	public static	int selectedLevel;
	
	void Start () {
		Bg.pixelInset = new Rect(0f,0f, Screen.width,Screen.height);
		
		if(PlayerPrefs.GetInt("unlockLevels")==0){
			PlayerPrefs.SetInt("unlockLevels", 1);
		}
		
		CheckLocks();
	}
	
	void CheckLocks(){
		// levelsL[i] is the lock shown over levels[i]; an unlock count of 3 hides locks 0 to 2.
		for (int i=0; i<PlayerPrefs.GetInt("unlockLevels"); i++) {
			levelsL[i].enabled=false;
		}
	}
	
	void ResetAllValues(){
		PlayerPrefs.SetInt("totalMoney",0);
		PlayerPrefs.SetInt("totalScore",0);
		PlayerPrefs.SetInt("unlockLevels",1);
	}
	
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			MouseClicked(Input.mousePosition);	
		}
	}
	
	void LoadOnBack(){
		Application.LoadLevel("Menu");
	}
	
	void LoadOnSelect(){
		Application.LoadLevel("TruckSelection");
	}
	
	void MouseClicked(Vector3 pos){
		if (backBtn.GetScreenRect().Contains(pos)) {
			print("play started");
			GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
			Invoke("LoadOnBack",0.3f);
		}
		
		
		for (int i=0; i<PlayerPrefs.GetInt("unlockLevels"); i++) {
			if (levels[i].GetScreenRect().Contains(pos)) {
				print(i+1);
				selectedLevel=i+1;
				
				GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
			Invoke("LoadOnSelect",0.4f);
		}
		}
	}
}
