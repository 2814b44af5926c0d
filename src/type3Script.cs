/*
 * Makes MGIcon pulse between scale 0.7 and 1 every half second, while two sparks travel around a
 * rectangle near this object in opposite directions. Each step method schedules the next with
 * Invoke before starting its tweens, giving a 3 second loop of 1 s horizontal and 0.5 s vertical
 * moves.
 */
using UnityEngine;

public class type3Script : MonoBehaviour {

	public GameObject type3Spark1;
	public GameObject type3Spark2;
	public GameObject MGIcon;
	private float sparkMoveSpeed;
	private float posX;
	private float posY;
	
	// Use this for initialization
	void Start ()
	{
	posX=transform.position.x;
	// The rectangle's edges are fixed here from the start position: for an object at y = 2, posY
	// is 1.1 and the sparks travel between y 1.58 and 2.35.
	posY=transform.position.y-0.9f;
	print("pos::"+posX+"::"+posY);
	scaleOut();
	// This must be set before moveTo1, which reads it for both the Invoke delay and the tween
	// time.
	sparkMoveSpeed=1.0f;
	moveTo1();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void scaleIn()
	{
	Invoke("scaleOut",0.5f);
	iTween.ScaleTo(MGIcon,iTween.Hash("x",1,"y",1,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
	
	public void scaleOut()
	{
	Invoke("scaleIn",0.5f);
	iTween.ScaleTo(MGIcon,iTween.Hash("x",0.7f,"y",0.7f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}

	public void moveTo1()
	{
	Invoke("moveTo2",sparkMoveSpeed);
	iTween.MoveTo(type3Spark1,iTween.Hash("x",posX-1.18f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
	iTween.MoveTo(type3Spark2,iTween.Hash("x",posX+1.13f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
	}

	public void moveTo2()
	{
	Invoke("moveTo3",sparkMoveSpeed/2);
	iTween.MoveTo(type3Spark1,iTween.Hash("y",posY+0.48f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
	iTween.MoveTo(type3Spark2,iTween.Hash("y",posY+0.48f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
	}

	public void moveTo3()
	{
	Invoke("moveTo4",sparkMoveSpeed);
	iTween.MoveTo(type3Spark1,iTween.Hash("x",posX+1.13f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
	iTween.MoveTo(type3Spark2,iTween.Hash("x",posX-1.18f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
	}

	public void moveTo4()
	{
	Invoke("moveTo1",sparkMoveSpeed/2);
	iTween.MoveTo(type3Spark1,iTween.Hash("y",posY+1.25f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
	iTween.MoveTo(type3Spark2,iTween.Hash("y",posY+1.25f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
	}

}
