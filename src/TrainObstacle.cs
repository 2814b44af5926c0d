/*
 * When this object's trigger meets an object named signalOpen, it enables the Animators on the two
 * signals held by GameManager.mee.
 */
using UnityEngine;

public class TrainObstacle : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	void  OnTriggerEnter( Collider col  ){
		if(col.gameObject.name == "signalOpen"){
			GameManager.mee.signalFront.GetComponent<Animator>().enabled = true;
			GameManager.mee.signalBack.GetComponent<Animator>().enabled = true;
			print ("signal opend");
		}
	}
}
