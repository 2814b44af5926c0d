/*
 * Flips this object by tweening its y scale to 0 and back to 1. scaleOut and scaleIn schedule each
 * other every 0.6 s, so each 0.5 s tween finishes first.
 */
using UnityEngine;

public class type2script : MonoBehaviour {
	
	private float flipSpeed;

	// Use this for initialization
	void Start ()
	{
	flipSpeed=0.6f;
	scaleOut();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void scaleIn()
	{
	Invoke("scaleOut",flipSpeed);
	iTween.ScaleTo(transform.gameObject,iTween.Hash("y",1,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
	
	public void scaleOut()
	{
	Invoke("scaleIn",flipSpeed);
	iTween.ScaleTo(transform.gameObject,iTween.Hash("y",0f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}

}
