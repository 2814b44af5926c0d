/*
 * Runs once when the level-complete screen appears. It awards a score for the finished level, adds
 * it to the saved totals, raises the unlock count and advances LevelSelection.selectedLevel, so
 * the buttons then act on the next level. Replay therefore steps the index back by one before
 * reloading. Each mouse release is hit-tested against the buttons' screen rectangles.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {
	public bool[] levelsCompleted;
	public GUITexture bg;
	public GUITexture nextBtn;
	public GUITexture homeBtn;
	public GUITexture replyBtn;
	public GUITexture mgBtn;
	public GUITexture fbBtn;
	public GUITexture achBtn;
	public GUITexture lbBtn;
	public int levelScore;
	public int totalScore;
	public GUIText levelScoreTxt;
	public GUIText totalScoreTxt;
	public GUIText totalMoney;
	
	void Start () {
		UiTween();
		bg.pixelInset =new Rect(0f,0f,Screen.width,Screen.height);
		print("unlocked  "+PlayerPrefs.GetInt("unlockLevels"));
		levelsCompleted=new bool[16];
		
		// Marks every index below the saved unlock count as done; for example, unlockLevels 3
		// marks indices 0, 1 and 2.
		for (int i=0; i<PlayerPrefs.GetInt("unlockLevels"); i++) {
			levelsCompleted[i]=true;
		}
		
		// selectedLevel counts from 1, so the full score goes only when it is at or above the
		// unlock count, the newest level. Otherwise the score is halved with integer division:
		// with unlockLevels 3, level 2 turns a score of 25 into 12.
		if(levelsCompleted[LevelSelection.selectedLevel]){
			print("assign half score of current level score");
			levelScore=GameManager.mee.currentLevelScore/2;
			levelScoreTxt.text= levelScore.ToString();
		}
		else if(!levelsCompleted[LevelSelection.selectedLevel]){
			print("assing full score");
			levelScore=GameManager.mee.currentLevelScore;
			levelScoreTxt.text= levelScore.ToString();
		}
		
		// The same level score is added to both the saved total score and the saved money.
		PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore")+levelScore);
		totalScoreTxt.text=PlayerPrefs.GetInt("totalScore").ToString();
		PlayerPrefs.SetInt("totalMoney", PlayerPrefs.GetInt("totalMoney")+levelScore);
		totalMoney.text=PlayerPrefs.GetInt("totalMoney").ToString();
		
		//---set the unlock value
		if(LevelSelection.selectedLevel>=PlayerPrefs.GetInt("unlockLevels")){
			PlayerPrefs.SetInt("unlockLevels", LevelSelection.selectedLevel+1);
		}
		//----load the next level
		if(LevelSelection.selectedLevel<15){
			LevelSelection.selectedLevel++;
		}
		else{
			Application.LoadLevel("Menu");
		}
		
		Invoke("ShowAd",0.85f);
		Invoke("Achievement",1);
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);

	}

	void Achievement(){
		GSConfig.checkAchievments();
	}
	void ShowAd(){
	}
	
	//-----------UI TWEENING------------------------
	void UiTween(){
		// Buttons slide to viewport y 0.29 one after another, 0.1 s apart, while the leaderboard
		// and achievement buttons fade to half alpha.
		iTween.MoveTo(mgBtn.gameObject,iTween.Hash("y",0.29f,"time",1,"delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(homeBtn.gameObject,iTween.Hash("y",0.29f,"time",1,"delay",0.1f,"easetype","easeOutExpo"));
		iTween.MoveTo(nextBtn.gameObject,iTween.Hash("y",0.29f,"time",1,"delay",0.2f,"easetype","easeOutExpo"));
		iTween.MoveTo(replyBtn.gameObject,iTween.Hash("y",0.29f,"time",1,"delay",0.3f,"easetype","easeOutExpo"));
		iTween.MoveTo(fbBtn.gameObject,iTween.Hash("y",0.29f,"time",1,"delay",0.4f,"easetype","easeOutExpo"));
		iTween.FadeTo(lbBtn.gameObject,iTween.Hash("alpha",0.5,"time",0.5,"delay",0.5,"easetype","linear"));
		iTween.FadeTo(achBtn.gameObject,iTween.Hash("alpha",0.5,"time",0.5,"delay",0.5,"easetype","linear"));
		
	}
	//------------------GUI CLICK-----------------------
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			MouseClicked(Input.mousePosition);	
		}
	}
	
	void LoadOnNext(){
		Application.LoadLevel("TruckSelection");
	}
	
	void LoadOnHome(){
		Application.LoadLevel("Menu");
	}
	//-------------------MOUSE CLICKED-------------
	void MouseClicked(Vector3 pos){
		//---------------------------NEXT
		if (nextBtn.GetScreenRect().Contains(pos)) {
			// Next and home fade the background out and load their scene 0.4 s later, so the fade
			// can play first.
			GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
			Invoke("LoadOnNext",0.4f);
		}
		
		//----------------------HOME
		if (homeBtn.GetScreenRect().Contains(pos)) {
			GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
			Invoke("LoadOnHome",0.4f);
		}
		//-----------------------reply
		if (replyBtn.GetScreenRect().Contains(pos)) {
			// Undoes the increment made in Start so the level just finished is reloaded; level 4
			// becomes scene name level4.
			LevelSelection.selectedLevel--;
			Loading.levelName="level"+LevelSelection.selectedLevel;
			Application.LoadLevel ("Loading");
		}
		
		//------------------------FACEBOOK
		if (fbBtn.GetScreenRect().Contains(pos)) {
			IntegerMoreGames.Share();	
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
