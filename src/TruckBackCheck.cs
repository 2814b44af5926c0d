/*
 * Sets a shared static string to mark entering the object named back, then asks GameManager to
 * check parking.
 */
using UnityEngine;

public class TruckBackCheck : MonoBehaviour {
	public static string isback;
	
	void  OnTriggerEnter( Collider col  ){
		if (col.gameObject.name == "back") {
			isback = "backCollider";
			GameManager.mee.CheckParking ();}
		else {
			// Any other trigger clears the marker.
			isback=string.Empty;
			print("is front is null in back "+isback);
		}
		
	}
}
