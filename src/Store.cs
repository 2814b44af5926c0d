/*
 * Makes the store background fill the screen and watches for a released click on the close button.
 * A hit starts the BgFadeObj fade, then returns after 0.4 seconds to whichever scene set its
 * static origin flag.
 */
using UnityEngine;

public class Store : MonoBehaviour {
	public GUITexture Bg;
	public GUITexture closeBtn;
	public static bool fromTruckSelection;
	public static bool fromMenu;
	void Start () {
		Bg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}

	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			MouseClicked (Input.mousePosition);
		}
	}
	/// <summary>
	/// Menu takes priority if both flags are set. Each flag is cleared before its scene loads, and
	/// with neither set nothing loads.
	/// </summary>
	void LoadOnBack(){
		if (fromMenu) {
			fromMenu=false;
			Application.LoadLevel ("Menu");
		}
		else if (fromTruckSelection) {
			fromTruckSelection=false;
			Application.LoadLevel ("TruckSelection");
		}
		
	}
	void MouseClicked(Vector3 pos){
		{
			if (closeBtn.GetScreenRect().Contains (pos)) {
				GameObject.Find("BgFadeObj").GetComponent<BgFade>().FadeOut();
				Invoke("LoadOnBack",0.4f);
			}}}
}
