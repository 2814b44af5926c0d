/*
 * Runs the truck picker. Next and previous buttons move an index that slides the camera between
 * one viewpoint per truck. A buy button spends the totalMoney stored in PlayerPrefs to unlock a
 * truck, and clicking an unlocked truck model stores the choice and loads the Loading scene for
 * the level chosen earlier. Unlock state lives in PlayerPrefs keys truck1 to truck5, where 1 means
 * unlocked, and Start sets truck1 to 1. CheckIndex has to run after every index change so the
 * camera, detail panel and buttons stay in step.
 */
using UnityEngine;

public class TruckSelection : MonoBehaviour {
	public AudioClip swipeSound;
	public GUIText moneyTxt;
	public GUITexture backBtn;
	public GUITexture nextBtn;
	public GUITexture PreBtn;
	public GUITexture buyBtn;
	public GUITexture notEnoughMoney;
	public GameObject cam;
	/// <summary>
	/// allTrucks only bounds the index, since next stops at allTrucks.Length - 1. CheckIndex reads
	/// posses and allDetails directly at indices 0 to 4, so each needs at least five entries.
	/// </summary>
	public GameObject[] allTrucks;
	public GameObject[] posses;
	public GameObject[] allDetails;
	
	/// <summary>
	/// A 1-based truck number; being static, it keeps its value across the scene load that follows
	/// a pick.
	/// </summary>
	public static int selectedTruck;
	private int currentIndx;
	
	/// <summary>
	/// BuyTruck compares totalMoney against truck2Cost to truck5Cost.
	/// </summary>
	public int truck1Cost;
	public int truck2Cost;
	public int truck3Cost;
	public int truck4Cost;
	public int truck5Cost;
	
	bool truck1Unlocked;
	bool truck2Unlocked;
	bool truck3Unlocked;
	bool truck4Unlocked;
	bool truck5Unlocked;
	
	/// <summary>
	/// Zero-based index of the truck in view: indx 1 matches PlayerPrefs key truck2 and
	/// selectedTruck value 2.
	/// </summary>
	private int indx;
	// Use this for initialization
	void Start () {
		// Makes this scene the store's return target, so the store's close button loads
		// TruckSelection.
		Store.fromMenu = false;
		Store.fromTruckSelection = true;
		// GetInt returns 0 when totalMoney has never been saved.
		moneyTxt.text = PlayerPrefs.GetInt("totalMoney").ToString();
		PlayerPrefs.SetInt("truck1",1);
		// indx starts at 0, so the first viewpoint is framed on entry.
		CheckIndex();
	}
	
	void noMoneyFade(){
	// The two tweens run back to back: half alpha over 0.5 s, then, after a 0.5 s delay, back to
	// fully transparent.
	iTween.FadeTo(notEnoughMoney.gameObject,iTween.Hash("alpha",0.5,"time",0.5,"delay",0,"easetype","linear"));
	iTween.FadeTo(notEnoughMoney.gameObject,iTween.Hash("alpha",0,"time",0.5,"delay",0.5,"easetype","linear"));
	}
	
	void LockTrucks(){
		// Setting truck1 to 0 lasts only until Start sets it back to 1.
		PlayerPrefs.SetInt("truck1",0);
		PlayerPrefs.SetInt("truck2",0);
		PlayerPrefs.SetInt("truck3",0);
		PlayerPrefs.SetInt("truck4",0);
		PlayerPrefs.SetInt("truck5",0);
	}
	
	public void UnlockAllTrucks(){
		PlayerPrefs.SetInt("truck1",1);
		PlayerPrefs.SetInt("truck2",1);
		PlayerPrefs.SetInt("truck3",1);
		PlayerPrefs.SetInt("truck4",1);
		PlayerPrefs.SetInt("truck5",1);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Casts from the cursor up to 100 units. A press picks a truck only when the hit object is
		// named truck1 to truck5 and that key is 1, so clicks on locked trucks do nothing.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray,out hit,100)) {
			if (Input.GetMouseButtonDown(0)) {
				if (hit.collider.gameObject.name == "truck1" && PlayerPrefs.GetInt("truck1")==1) {
					print ("1");
					selectedTruck = 1;
					// Builds the scene name from the level number; for example, selectedLevel 3
					// gives level3, which the Loading scene receives.
					Loading.levelName = "level" + LevelSelection.selectedLevel;
					Application.LoadLevel ("Loading");
				}else if (hit.collider.gameObject.name == "truck2" && PlayerPrefs.GetInt("truck2")==1){
					print ("2");
					selectedTruck = 2;
					Loading.levelName = "level" + LevelSelection.selectedLevel;
					Application.LoadLevel ("Loading");
				}else if (hit.collider.gameObject.name == "truck3" && PlayerPrefs.GetInt("truck3")==1) {
					print ("3");
					selectedTruck = 3;
					Loading.levelName = "level" + LevelSelection.selectedLevel;
					Application.LoadLevel ("Loading");
				}else if (hit.collider.gameObject.name == "truck4" && PlayerPrefs.GetInt("truck4")==1) {
					print ("4");
					selectedTruck = 4;
					Loading.levelName = "level" + LevelSelection.selectedLevel;
					Application.LoadLevel ("Loading");
				}else if (hit.collider.gameObject.name == "truck5" && PlayerPrefs.GetInt("truck5")==1) {
					print ("5");
					selectedTruck = 5;
					Loading.levelName = "level" + LevelSelection.selectedLevel;
					Application.LoadLevel ("Loading");
				}
			}
			
		}
		
		// Button clicks act on release, while truck picks above act on press.
		if(Input.GetMouseButtonUp(0)){
			MouseClicked (Input.mousePosition);
		}
	}
	
	void LoadOnBack(){
		Application.LoadLevel ("LevelSelection");
	}
	
	void MouseClicked(Vector3 pos){
		{
			// These are separate ifs, not else-if, so every button whose screen rectangle contains
			// the point reacts.
			if (backBtn.GetScreenRect().Contains (pos)) {
				GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
				Invoke("LoadOnBack",0.4f);
			}
			if(nextBtn.GetScreenRect().Contains (pos)){
				AudioSource.PlayClipAtPoint(swipeSound,GameObject.FindWithTag ("MainCamera").transform.position);
				// Stops at the last truck; the swipe sound still plays when the index cannot move.
				if (indx < allTrucks.Length - 1 ) {
					indx ++;
					CheckIndex ();
				}
			}
			if(PreBtn.GetScreenRect().Contains (pos)){
				AudioSource.PlayClipAtPoint(swipeSound,GameObject.FindWithTag ("MainCamera").transform.position);
				if (indx > 0 ) {
					indx --;
					CheckIndex ();
				}
			}
			// Checking enabled ties purchases to CheckIndex, which disables the button for owned
			// trucks.
			if(buyBtn.GetScreenRect().Contains (pos) && buyBtn.enabled){
				BuyTruck();
			}
		}
	}
	
	void LoadOnNoMoney(){
		Application.LoadLevel ("StorePage");
	}
	
	/// <summary>
	/// Unlocks the truck at indx by spending totalMoney. Example: with 500 saved and truck2Cost 300
	/// at indx 1, truck2 becomes 1, totalMoney becomes 200, the label shows 200 and the buy button
	/// is disabled. If money is short or the key is already 1, the background fades and StorePage
	/// loads after 0.4 s. Index 0 does nothing.
	/// </summary>
	void BuyTruck(){
		print(PlayerPrefs.GetInt("truck2")+" t2");
		switch(indx){
		case 0:
			break;
		case 1:
			if(PlayerPrefs.GetInt("totalMoney") >= truck2Cost&& PlayerPrefs.GetInt("truck2")==0){
				PlayerPrefs.SetInt("truck2",1);
				buyBtn.enabled = false;
				// The label is refreshed from the newly stored value, so it matches PlayerPrefs.
				PlayerPrefs.SetInt("totalMoney",(PlayerPrefs.GetInt("totalMoney")-truck2Cost));
				moneyTxt.text = PlayerPrefs.GetInt("totalMoney").ToString();
				print ("truck 2 bought");
			}else{
				GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
				Invoke("LoadOnNoMoney",0.4f);
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("totalMoney") >= truck3Cost && PlayerPrefs.GetInt("truck3")==0){
				PlayerPrefs.SetInt("truck3",1);
				PlayerPrefs.SetInt("totalMoney",(PlayerPrefs.GetInt("totalMoney")-truck3Cost));
				moneyTxt.text = PlayerPrefs.GetInt("totalMoney").ToString();
				buyBtn.enabled = false;
				print ("truck 3 bought");
				
			}else{
				
				GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
				Invoke("LoadOnNoMoney",0.4f);
				
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt("totalMoney") >= truck4Cost && PlayerPrefs.GetInt("truck4")==0){
				PlayerPrefs.SetInt("truck4",1);
				PlayerPrefs.SetInt("totalMoney",(PlayerPrefs.GetInt("totalMoney")-truck4Cost));
				moneyTxt.text = PlayerPrefs.GetInt("totalMoney").ToString();
				buyBtn.enabled = false;
				print ("truck 4 bought");
				
			}else{
				GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
				Invoke("LoadOnNoMoney",0.4f);
				
			}
			break;
		case 4:
			if(PlayerPrefs.GetInt("totalMoney") >= truck5Cost && PlayerPrefs.GetInt("truck5")==0){
				PlayerPrefs.SetInt("truck5",1);
				PlayerPrefs.SetInt("totalMoney",(PlayerPrefs.GetInt("totalMoney")-truck5Cost));
				moneyTxt.text = PlayerPrefs.GetInt("totalMoney").ToString();
				buyBtn.enabled = false;
				print ("truck 5 bought");
				
			}else{
				GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
				Invoke("LoadOnNoMoney",0.4f);
			}
			break;
		}
	}
	
	/// <summary>
	/// Frames truck indx: the camera takes posses[indx]'s rotation at once and tweens to its
	/// position over one second with easeOutExpo. Only allDetails[indx] is shown, Prev is hidden at
	/// 0 and Next at 4. buyBtn is enabled exactly when that truck's key is not 1, except at index
	/// 0, where it is only ever disabled.
	/// </summary>
	void CheckIndex(){
		
		
		print (indx);
		
		
		// Values of indx outside 0 to 4 match no case and leave the view unchanged.
		switch (indx) {
		case 0:{
			print ("in zero");
			// Rotation snaps immediately; only position is animated.
			cam.transform.eulerAngles =posses[0].transform.eulerAngles;
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",posses[0].transform.position.x,"y",posses[0].transform.position.y,"z",posses[0].transform.position.z,"time",1,"delay",0,"easetype","easeOutExpo"));
			print ("in one"+PlayerPrefs.GetInt("truck1"));
			nextBtn.gameObject.SetActive(true);
			PreBtn.gameObject.SetActive(false);
						// Hiding every detail panel first leaves exactly one visible after the
						// next line.
						for (int i = 0; i< allDetails.Length;i++){
							allDetails[i].SetActive(false);
						}
			allDetails[0].SetActive(true);
						
			// No else branch here, so at index 0 the button keeps its previous enabled state when
			// truck1 is not 1.
			if(PlayerPrefs.GetInt("truck1")==1){
				buyBtn.enabled = false;
			}
			break;
		}
		case 1:{
			
			cam.transform.eulerAngles =posses[1].transform.eulerAngles;
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",posses[1].transform.position.x,"y",posses[1].transform.position.y,"z",posses[1].transform.position.z,"time",1,"delay",0,"easetype","easeOutExpo"));
			print ("in one"+PlayerPrefs.GetInt("truck2"));
			nextBtn.gameObject.SetActive(true);

			PreBtn.gameObject.SetActive(true);
			for (int i = 0; i< allDetails.Length;i++){
				allDetails[i].SetActive(false);
			}
			allDetails[1].SetActive(true);
			if(PlayerPrefs.GetInt("truck2")==1){
				buyBtn.enabled = false;
			}else{
				buyBtn.enabled = true;
			}
			
			break;
		}
		case 2:{
			cam.transform.eulerAngles =posses[2].transform.eulerAngles;
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",posses[2].transform.position.x,"y",posses[2].transform.position.y,"z",posses[2].transform.position.z,"time",1,"delay",0,"easetype","easeOutExpo"));
			print ("in tow"+PlayerPrefs.GetInt("truck3"));
			nextBtn.gameObject.SetActive(true);
			
			PreBtn.gameObject.SetActive(true);
			for (int i = 0; i< allDetails.Length;i++){
				allDetails[i].SetActive(false);
			}
			allDetails[2].SetActive(true);
			if(PlayerPrefs.GetInt("truck3")==1){
				buyBtn.enabled = false;
			}else{
				buyBtn.enabled = true;
			}
			break;
		}
		case 3:{
			cam.transform.eulerAngles =posses[3].transform.eulerAngles;
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",posses[3].transform.position.x,"y",posses[3].transform.position.y,"z",posses[3].transform.position.z,"time",1,"delay",0,"easetype","easeOutExpo"));
			print ("in three");
			nextBtn.gameObject.SetActive(true);
			
			PreBtn.gameObject.SetActive(true);
			for (int i = 0; i< allDetails.Length;i++){
				allDetails[i].SetActive(false);
			}
			allDetails[3].SetActive(true);
			if(PlayerPrefs.GetInt("truck4")==1){
				buyBtn.enabled = false;
			}else{
				buyBtn.enabled = true;
			}
			break;
		}
		case 4:{
			cam.transform.eulerAngles =posses[4].transform.eulerAngles;
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",posses[4].transform.position.x,"y",posses[4].transform.position.y,"z",posses[4].transform.position.z,"time",1,"delay",0,"easetype","easeOutExpo"));
			print ("in four");
			// Index 4 is the last viewpoint, so Next is hidden and only Prev remains.
			nextBtn.gameObject.SetActive(false);
			PreBtn.gameObject.SetActive(true);
			for (int i = 0; i< allDetails.Length;i++){
				allDetails[i].SetActive(false);
			}
			allDetails[4].SetActive(true);
			if(PlayerPrefs.GetInt("truck5")==1){
				buyBtn.enabled = false;
			}else{
				buyBtn.enabled = true;
			}
			break;
		}
		}
	}
}
