/*
 * Counts a minute:second clock down once per second, starting one second after Start, but only
 * while the static isStarted flag is set, and shows it zero-padded. At zero it reports level
 * failure unless GameManager says the level is complete. It then brings the time-up display on
 * screen and deactivates itself, which stops the repeating tick.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public AudioClip timesUpSound;
	public GUITexture timeUpDisplay;
	public GUIText timerGui;
	public static Timer mee;
	public int minute;
	public int seconds;
	public static bool isStarted;
	// Use this for initialization
	void Start () {
		mee = this;
		InvokeRepeating("StartTimer",1f,1f);
		timerGui.fontSize = Screen.width / 35;
		timerGui.text="00:00";
		// A viewport y of 2.5 keeps the time-up display above the screen until the failure branch
		// moves it to 0.5.
		timeUpDisplay.transform.position = new Vector3(0.35f,2.5f,5);
	}
	
	void StartTimer(){
		if (isStarted){
			seconds--;
			// Borrow a minute when seconds underflow; for example 1:00 becomes 0:59.
			if(seconds<0){
				seconds = 59;
				minute--;
			}
			if (seconds <= 9){
				timerGui.text ="0"+minute.ToString()+":0"+seconds.ToString() ;
			}else{
				timerGui.text = "0"+minute.ToString()+":"+seconds.ToString();
			}
			if (minute <= 0 && seconds <= 0 && !GameManager.mee.isLevelComplete) {
					GameManager.mee.BeforeLevelFailed ();
					timeUpDisplay.transform.position = new Vector3(0.35f,0.5f,5);
					isStarted = false;
					gameObject.SetActive(false);
				}
		
			// Fires once, as the clock passes 0:10, using the main camera position for the sound.
			if (minute == 0 && seconds == 10) {
				print ("time is running");
				AudioSource.PlayClipAtPoint(timesUpSound,GameObject.FindWithTag ("MainCamera").transform.position);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
