/*
 * Every 3 s picks a random target within one unit of the start position in x and y; each frame
 * covers 1% of the remaining distance to it.
 */
using UnityEngine;

public class MovingCamera : MonoBehaviour {
	Vector3 origin;
	Vector3 target;
	float ratio=0.01f;
	void Start () {
		origin=transform.position;
		InvokeRepeating("ChangeTarget",0.01f,3f);
	}
	
	void Update () {
		
		transform.position=Vector3.Lerp(transform.position,target,ratio);
		
	}
	
	void ChangeTarget(){
		float offsetX=Random.Range(-1f,1f);
		float offsetY=Random.Range(-1f,1f);
		target=new Vector3(origin.x+offsetX,origin.y+offsetY,origin.z);
	}
}
