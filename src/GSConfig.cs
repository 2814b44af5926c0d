/*
 * Holds static game-service settings and a sign-in flag, and checks saved level progress against
 * achievement thresholds.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {
	public static bool isSignG = false;
	public static string LB_1 = "YOUR_LEADERBOARD_ID";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnDisable ()
	{
		
	}
	//Your Scripts Functions are defined here
	void authenticationSucceededEvent(string param)
	{
		    // Static, so the signed-in state is visible to every script without a reference to
		    // this component.
		    isSignG = true;
	}
	
	public static void checkAchievments()
	{
		// A missing unlockLevels key reads as 0, and the checks are independent, so a value of 7
		// logs Ach1 to Ach3.
		if(PlayerPrefs.GetInt("unlockLevels") >= 2){
			Debug.Log("Ach1");
		}
		if(PlayerPrefs.GetInt("unlockLevels") >= 4){
			Debug.Log("Ach2");
		}
		if(PlayerPrefs.GetInt("unlockLevels") >= 6){
			Debug.Log("Ach3");
		}
		if(PlayerPrefs.GetInt("unlockLevels") >= 8){
			Debug.Log("Ach4");
		}
		if(PlayerPrefs.GetInt("unlockLevels") >= 10){
			Debug.Log("Ach5");
		}
	}
	
}
