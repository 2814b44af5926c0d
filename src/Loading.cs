/*
 * Loading screen. Another scene sets the static levelName and loads this one, which polls that
 * scene's streaming progress each frame. Once progress reports 1, it waits a second and loads the
 * scene. It also defaults selectedLevel to 1 and sizes the wheel images from the screen width.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public static string levelName = string.Empty;
	public GUITexture bg;
	private GUITexture bgtexture;
	public Texture2D wheelTexture;
	private GUITexture wheelbase;
	private Rect wheelPosition ;
	private Vector2 wheelCenter ;
 	private float angle = 10.0f;
	private Vector2 deltaPivot = Vector2.zero;
	int day;
	float min=0f;
	void Start () {
		bg.pixelInset =new Rect(0f,0f,Screen.width,Screen.height);
		
		if(LevelSelection.selectedLevel==0){
			LevelSelection.selectedLevel=1;
		}
		
		wheelPosition = new Rect(Screen.width/2.4f,Screen.width/4.5f,Screen.width/8,Screen.width/8);
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f,Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
		wheelbase=GameObject.Find("wheelbase").guiTexture;
		wheelbase.pixelInset=new Rect(Screen.width/2.3f,Screen.width/5,Screen.width/10,Screen.width/10);
	}
	
	void Update () {
		angle += 100*Time.deltaTime;
		
		float progress= Application.GetStreamProgressForLevel(levelName);
		
		if(min<=progress){
			min++;
		}
		
		// Once progress reaches 1, every frame until the scene switches starts another one-second
		// wait coroutine.
		if(Application.GetStreamProgressForLevel(levelName)==1){
			
			StartCoroutine(wait());
		}
	}
	void OnGUI() {
		Matrix4x4 svMat = GUI.matrix; 
    	GUIUtility.RotateAroundPivot(angle, wheelPosition.center);
		 GUI.matrix = svMat; 
	}
	
	IEnumerator wait(){
		yield return new WaitForSeconds(1);
		Application.LoadLevel (levelName);
	}
}
