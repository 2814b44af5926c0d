/*
 * Sets a shared static string on entering the object named front and asks GameManager to check
 * parking. It also starts the train animation with a delayed train sound and forwards yaw-angle
 * triggers to their component.
 */
using UnityEngine;

public class TruckFrontCheck : MonoBehaviour {
	public static string isfront;
	AudioClip trainSound;
	// Use this for initialization
	void Start () {
		// Loaded from a Resources folder by name; PlayTrainSound uses whatever this returns.
		trainSound = Resources.Load ("trainSnd") as AudioClip;		
	}
	void PlayTrainSound(){
		AudioSource.PlayClipAtPoint(trainSound,Camera.main.transform.position);
	}
	void  OnTriggerEnter( Collider col  ){
		if (col.gameObject.name == "front") {
			isfront = "frontCollider";
			GameManager.mee.CheckParking ();
		}
		else{
			isfront = string.Empty;
			print("is front is null in front "+isfront);
			}
		// This test runs independently of the front check above, so entering trainTrigger also
		// clears isfront.
		if(col.gameObject.name == "trainTrigger"){
			print("trainTrigger");
			Invoke("PlayTrainSound",4.5f);
			GameManager.mee.train.GetComponent<Animator>().enabled = true;
		}
		if(col.gameObject.tag == "yawAngleTrigger"){
			col.GetComponent<yawAngleTrigger>().YawAngleChange();
		}
		
	}
}
