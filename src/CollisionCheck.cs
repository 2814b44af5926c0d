/*
 * When this object hits an object named obstacle, plays the dashSnd clip at the main camera and
 * fails the level.
 */
using UnityEngine;

public class CollisionCheck : MonoBehaviour {
	private AudioClip dash;
	void Start () {
		 dash = Resources.Load ("dashSnd") as AudioClip;
	}
	
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name == "obstacle")
		{
			print ("collided");
			AudioSource.PlayClipAtPoint(dash,Camera.main.transform.position);
			GameManager.mee.BeforeLevelFailed();
		}
	}
	
}
