/*
 * Makes the title background fill the screen. A click released over the tap prompt starts the
 * BgFadeObj fade and loads the Menu scene 0.4 seconds later.
 */
using UnityEngine;

public class TitlePage : MonoBehaviour {
	public GUITexture bg;
	public GUITexture tapToContinue;
	// Use this for initialization
	void Start () {
		bg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
			MouseClicked (Input.mousePosition);
		}
	}
	
	void LoadOnTap(){
		Application.LoadLevel("Menu");
	}
	
	void MouseClicked(Vector3 pos){
		{
			if (tapToContinue.GetScreenRect().Contains (pos)) {
				GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
				Invoke("LoadOnTap",0.4f);
			}}}
}
