/*
 * Press feedback for a button. When a mouse press lands on this object's GUITexture, it plays the
 * buttonSound clip loaded from Resources at the main camera. It also runs a quick shrink-and-fade
 * that returns to the start scale and half alpha.
 */
using UnityEngine;

public class MouseDown : MonoBehaviour {
	private AudioClip btnSound;
	private Vector3 restoreScale;

	void Start () {
		btnSound = Resources.Load("buttonSound") as AudioClip;
		restoreScale = gameObject.transform.localScale;
	}
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			ClickControl(Input.mousePosition);	
		}
	}
	void ClickControl(Vector2 pos){
		if (guiTexture.HitTest(pos)) {
			MouseDownEffect();
			AudioSource.PlayClipAtPoint(btnSound,Camera.main.transform.position);
		}
	}
	void MouseDownEffect(){
		// Shrinks to a tenth of the current scale and grows back to the scale it had at start.
		iTween.ScaleTo(gameObject,iTween.Hash("x",gameObject.transform.localScale.x*0.1f,"y",gameObject.transform.localScale.y*0.1f,"time",0.15,"delay",0,"easetype","easeOutElastic"));
		iTween.ScaleTo(gameObject,iTween.Hash("x",restoreScale.x,"y",restoreScale.y,"time",0.15,"delay",0.1,"easetype","easeOutElastic"));
		// Alpha dips to 0 and returns to 0.5 a tenth of a second later, overlapping the scale
		// tweens.
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0,"time",0.15,"delay",0,"easetype","linear"));
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0.5,"time",0.15,"delay",0.1,"easetype","linear"));
	}
}
