/*
 * Fades a full-screen GUITexture with iTween. Start stretches it over the screen and fades it to
 * transparent. FadeOut, reached through the static mee, fades it back to opaque.
 */
using UnityEngine;

	public class BgFade : MonoBehaviour {
		
		/// <summary>
		/// Set in Start, so it is null until this component has started.
		/// </summary>
		public static BgFade mee;
		
		public GUITexture fadeBg;
		public float fadeInTime;
		public float fadeOutTime; 
		
		void Start()
		{
			mee = this;
			fadeBg.pixelInset = new UnityEngine.Rect(0,0, Screen.width, Screen.height);
			FadeIn();
		}
		

		
		public void FadeIn()
		{
			iTween.FadeTo (fadeBg.gameObject, iTween.Hash("alpha",0, "time",fadeInTime, "delay",0,"easetype","linear"));
		}
		
		public void FadeOut()
		{
		iTween.FadeTo (fadeBg.gameObject, iTween.Hash("alpha",1, "time",fadeOutTime, "delay",0,"easetype","linear"));
			
		}
	
		
	}
