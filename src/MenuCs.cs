/*
 * Main menu. On start it tweens the camera, title and buttons toward Inspector-set positions, sets
 * Store's origin flags and requests a menu ad. Each mouse release is hit-tested against the
 * buttons. Play, settings and store fade the background and load their scene 0.3 s later, and more
 * games opens the ad manager's list.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml.XPath;
using System;
using System.Linq;

public class MenuCs : MonoBehaviour {
	
	public GUITexture topStrip;
	public GUITexture bottomStrip;
	public GUITexture playBtn;
	public GUITexture storeBtn;
	public GUITexture mgBtn;
	public GUITexture settingsBtn;
	public GUITexture achBtn;
	public GUITexture lbBtn;
	
	/// <summary>
	/// Target positions for the tweens in UiTween. Only the components each tween names are used;
	/// for example, storeBtnPos supplies x alone and playBtnPos supplies x and y.
	/// </summary>
	public Vector3 camPos;
	public Vector3 topStripPos;
	public Vector3 bottomStripPos;
	public Vector3 playBtnPos;
	public Vector3 storeBtnPos;
	public Vector3 mgBtnPos;
	public Vector3 settingsBtnPos;
	public Vector3 achBtnPos;
	public Vector3 lbBtnPos;
	
	public static bool bgPlaying;
	public static bool isPlayArea;
	public GameObject title;
	
	void Start () {
		UiTween();
		// Sets fromMenu true and fromTruckSelection false before any button can open the store
		// page.
		Store.fromMenu=true;
		Store.fromTruckSelection=false;
		PromiseAdsManager.Instance.ShowAd(GameState.MENU);
	}
	
	
	//-----------UI TWEENING------------------------
	void UiTween(){
		// The camera and strips move at once, the title moves after 3.5 s, and the buttons follow
		// between 3.9 and 4.9 s. Hit tests use each button's current rectangle, so a button still
		// sliding in responds where it is at that moment.
		iTween.MoveTo(title.gameObject,iTween.Hash("y",-2,"time",2,"delay",3.5f,"easetype","easeOutExpo"));
		iTween.MoveTo(GameObject.FindWithTag("MainCamera").gameObject,iTween.Hash("x",camPos.x,"y",camPos.y,"z",camPos.z,"time",2,"delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(topStrip.gameObject,iTween.Hash("y",topStripPos.y,"time",1,"delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(bottomStrip.gameObject,iTween.Hash("y",bottomStripPos.y,"time",1,"delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(playBtn.gameObject,iTween.Hash("x",playBtnPos.x,"y",playBtnPos.y,"time",1,"delay",3.9,"easetype","easeOutExpo"));
		iTween.MoveTo(storeBtn.gameObject,iTween.Hash("x",storeBtnPos.x,"time",1,"delay",4.3,"easetype","easeOutExpo"));
		iTween.MoveTo(mgBtn.gameObject,iTween.Hash("x",mgBtnPos.x,"time",1,"delay",4.9,"easetype","easeOutExpo"));
		iTween.FadeTo(lbBtn.gameObject,iTween.Hash("alpha",0.5,"time",0.75,"delay",1,"easetype","linear"));
		// Settings takes its x from playBtnPos, so it ends up horizontally aligned with the play
		// button.
		iTween.MoveTo(settingsBtn.gameObject,iTween.Hash("x",playBtnPos.x,"time",1,"delay",4.6,"easetype","easeOutExpo"));
		iTween.FadeTo(achBtn.gameObject,iTween.Hash("alpha",0.5,"time",0.75,"delay",1,"easetype","linear"));
		
	}
	
	//-----------Button Click------------------------
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			MouseClicked(Input.mousePosition);	
		}
	}
	void LoadOnPlay(){
		Application.LoadLevel("LevelSelection");
	}
	
	void LoadOnSettings(){
		Application.LoadLevel("SettingsPage");
	}
	
	void LoadOnStore(){
		Application.LoadLevel("StorePage");
	}
	
	void MouseClicked(Vector3 pos){
		//---------------------------play
		if (playBtn.GetScreenRect().Contains(pos)) {
			GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
			Invoke("LoadOnPlay",0.3f);
		}
		
		//----------------------settings
		if (settingsBtn.GetScreenRect().Contains(pos)) {
			GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
			Invoke("LoadOnSettings",0.3f);
		}
		//-----------store
		if (storeBtn.GetScreenRect().Contains(pos)) {
			
			GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
			Invoke("LoadOnStore",0.3f);
		}
		//------------------------mgBtn
		if (mgBtn.GetScreenRect().Contains(pos)) {
		PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
		//-----------------------lb
		if (lbBtn.GetScreenRect().Contains(pos)) {
			
		}
		//-----------------------ach	
		if (achBtn.GetScreenRect().Contains(pos)) {
			
		}
	}	
}
