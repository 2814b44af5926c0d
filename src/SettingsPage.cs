/*
 * Settings screen. Close and home both fade the background and return to the menu 0.4 s later. The
 * sound button flips the saved Sound flag between 1 and 0 and sets DBg to the opposite value.
 */
using UnityEngine;

public class SettingsPage : MonoBehaviour {
  	public GUITexture Bg;
	
	public GUITexture	homeBtn;
	
	public GUITexture soundBtn;
	public GUITexture mgBtn;
	public GUITexture closeBtn;
	
	void Start () {
		Bg.pixelInset = new Rect(0f,0f, Screen.width,Screen.height);
		
	}
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			MouseClicked(Input.mousePosition);	
		}
		
	}
	
	void LoadOnBack(){
		Application.LoadLevel("Menu");
	}
	
	void MouseClicked(Vector3 pos){
		//---------------------------close
		if (closeBtn.GetScreenRect().Contains(pos)||homeBtn.GetScreenRect().Contains(pos)) {
			GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
			Invoke("LoadOnBack",0.4f);
		}
	
		//------------------------sound
		if (soundBtn.GetScreenRect().Contains(pos)) {
			// Any Sound value other than 1, including the 0 read for an unset key, turns sound on.
			if(PlayerPrefs.GetInt("Sound")==1){
				PlayerPrefs.SetInt("Sound",0);
				PlayerPrefs.SetInt("DBg",1);
			}else{
				PlayerPrefs.SetInt("Sound",1);
				PlayerPrefs.SetInt("DBg",0);
			}
		}
		//------------------------mgBtn
	if (mgBtn.GetScreenRect().Contains(pos)) {
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
		
	}
}
