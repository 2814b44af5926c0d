/*
 * Plays clip a through an AudioSource added on wake, but only when the Sound preference is 1;
 * otherwise the object is deactivated. With bgLoop set, Update restarts the clip whenever the
 * source stops.
 */
using UnityEngine;

public class BGOtherH : MonoBehaviour {
	private AudioSource bg;
	public AudioClip a;
	public bool bgLoop;
	
	public float vol = 1.0f;
	public float panL = 0.4f;
	void  Awake ()
	{
		
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			gameObject.SetActive(true);
			
			bg = gameObject.AddComponent<AudioSource>();
			bg.playOnAwake = true;
			bg.clip = a;
			bg.panLevel = panL;
			bg.volume = vol;
			bg.loop = bgLoop;
			bg.PlayOneShot(a,3.0f);
			
			
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
	void Start ()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			bg.Stop();
		}
	}
	
	void  Update ()
	{
		if (bgLoop)
		{
			if (bg.isPlaying==false)
			{
				bg.Play();
				bg.panLevel = panL;
				bg.volume = vol;
			}
		}
	}
}
