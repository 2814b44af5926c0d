using UnityEngine;

public class loadRotater : MonoBehaviour {

	public GameObject bg;
	public TextMesh loadingTxt;
	// Use this for initialization
	void Awake () {
		loadingTxt.text="Loading.";
		iTween.FadeFrom(bg,iTween.Hash("a",0,"time",2,"delay",1));
		// First dot after 1 s, then one every 0.5 s.
		InvokeRepeating("loadingprogress",1,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	   transform.Rotate(Vector3.back*3);	
	}

	void loadingprogress()
	{
	loadingTxt.text=loadingTxt.text+".";
	// "Loading." is 8 characters, so the text shows one to three dots and resets when a fourth is
	// added.
	if(loadingTxt.text.Length > 10)
		{
		loadingTxt.text="Loading.";
		}
	
	}
	
	
}
