/*
 * Keeps one looping background music source alive across scene loads. MenuCs.bgPlaying is the
 * shared flag, so copies woken while it is set add no source. Update clears the flag and destroys
 * the object when DBg is 1, play starts or the Loading scene is loaded.
 */
using UnityEngine;
using System.Collections;

public class BgSounds : MonoBehaviour {
	private AudioSource bg;
	public AudioClip a;
	public float vol;
	bool checks;
	void  Awake ()
	{
		// Reset on every wake, so a newly loaded scene counts as outside play until other code
		// sets it.
		MenuCs.isPlayArea = false;
		
		if (MenuCs.bgPlaying==false)
		{
				bg = gameObject.AddComponent<AudioSource>();
				bg.playOnAwake = true;
				bg.clip = a;
				
				bg.loop = true;
					
				bg.volume = vol;
			    bg.panLevel = Random.Range(0.5f, 0.95f);	
	
				MenuCs.bgPlaying = true;
				bg.loop = true;
				bg.Play();
				bg.panLevel = 0.0f;			
				DontDestroyOnLoad (gameObject); 
		
		}
	}
	
	void Start ()
	{
		StartCoroutine(checkSound());
	}
	IEnumerator checkSound()
	{
		yield return new WaitForSeconds(0.6f);
		checks = true;
		
	}
	
	void  Update ()
	{
		if (MenuCs.bgPlaying == true)
		{
			if(PlayerPrefs.GetInt("DBg") == 1 ||  MenuCs.isPlayArea == true || (Application.loadedLevelName == "Loading"))
			{
				MenuCs.bgPlaying = false;
				Destroy(gameObject);
			}
			
		}
		
	// A copy whose Awake found the flag set has no source, so bg stays null and it skips this
	// restart.
	if(bg!= null)	{
		if (bg.isPlaying==false)
		{
			bg.Play();
		    bg.loop = true;	
			bg.volume = vol;
		}
	}
	}
}
