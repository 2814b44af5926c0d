/*
 * Each GUI pass, in the editor too, sets font size to screen width over ratio; 1280 wide with
 * ratio 10 gives 128.
 */
using UnityEngine;
[ExecuteInEditMode]
public class ScaleFonts : MonoBehaviour {
	public Vector2 offset;
	public 	float ratio=10f;
	void Start () {
	
	}

	void Update () {
		
	}
	
	void OnGUI(){
		float size=Screen.width/ratio;
		
		
		
		guiText.fontSize=(int)size;
		
		guiText.pixelOffset=new Vector2(offset.x*Screen.width,offset.y*Screen.height);
	}
}
