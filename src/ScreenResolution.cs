/*
 * Rescales every child GUITexture once at start from the ScreenWidth by ScreenHeight design layout
 * (1280 by 800 unless changed) to the current screen. Each inset's position and size stay the same
 * fraction of the screen; x 640 becomes 960 on a 1920-wide screen.
 */
using UnityEngine;

public class ScreenResolution : MonoBehaviour {
	float DivideX;
	float DivideY;
	float DivideWidth;
	float DivideHeight;
	public float ScreenWidth=1280f;
	public float ScreenHeight=800f;
	
	public GUITexture[] allTextures;
	
	void Start () {
		
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
	}
	
	void SetUIResolution()
	{
		foreach (GUITexture button in allTextures) {
			DivideX = ScreenWidth / button.pixelInset.x;
			DivideY = ScreenHeight / button.pixelInset.y;
			DivideWidth = ScreenWidth / button.pixelInset.width;
			DivideHeight = ScreenHeight / button.pixelInset.height;
			
			button.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY, Screen.width / DivideWidth, Screen.height / DivideHeight);
		}
	}
}
