/*
 * Level-failed screen. On start it tweens its buttons into place and requests a level-fail ad.
 * Each mouse release is then hit-tested to retry through the Loading scene, fade out to the menu,
 * or open more games.
 */
using UnityEngine;

public class LevelFailed : MonoBehaviour {
	public GUITexture bg;
	public GUITexture retryBtn;
	public GUITexture homeBtn;
	public GUITexture mgBtn;
	public GUITexture achBtn;
	public GUITexture lbBtn;
	
	void Start () {
		UiTween();
		bg.pixelInset =new Rect(0f,0f,Screen.width,Screen.height);
		
		Invoke("ShowAd",0.85f);
		
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
	}
	
	void ShowAd(){
	}
	
	//-----------UI TWEENING------------------------
	void UiTween(){
		// Home and more-games slide horizontally to 0.3 and 0.7 of the viewport, and retry drops
		// to the vertical centre; achievement and leaderboard fade to half alpha after 0.8 s.
		iTween.MoveTo(homeBtn.gameObject,iTween.Hash("x",0.3,"time",1,"delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(mgBtn.gameObject,iTween.Hash("x",0.7,"time",1,"delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(retryBtn.gameObject,iTween.Hash("y",0.5,"time",1,"delay",0,"easetype","easeOutExpo"));
		iTween.FadeTo(achBtn.gameObject,iTween.Hash("alpha",0.5,"time",0.5,"delay",0.8,"easetype","linear"));
		iTween.FadeTo(lbBtn.gameObject,iTween.Hash("alpha",0.5,"time",0.5,"delay",0.8,"easetype","linear"));
		
	}
	//------------------GUI CLICK-----------------------
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			MouseClicked(Input.mousePosition);	
		}
	}
	void LoadOnHome(){
		Application.LoadLevel("Menu");
	}
	//-------------------MOUSE CLICKED-------------
	void MouseClicked(Vector3 pos){
		//---------------------------retry
		if (retryBtn.GetScreenRect().Contains(pos)) {
			// selectedLevel is unchanged on failure, so this reloads the same level; level 4 loads
			// scene level4.
			Loading.levelName="level"+LevelSelection.selectedLevel;
			Application.LoadLevel ("Loading");
		}
		
		//----------------------HOME
		if (homeBtn.GetScreenRect().Contains(pos)) {
			GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
			Invoke("LoadOnHome",0.4f);
		}
	
		//-----------------------ACHIEVEMENT
		if (achBtn.GetScreenRect().Contains(pos)) {
		}
		//-----------------------------LEADERBOARD
		if (lbBtn.GetScreenRect().Contains(pos)) {
		}
		//--------------------------MORE GAMES
		if (mgBtn.GetScreenRect().Contains(pos)) {
			PromiseAdsManager.Instance.ShowMoreGamesNew();
			}
	}
}
