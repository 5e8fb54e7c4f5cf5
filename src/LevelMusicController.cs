/*
 * Sets this object's AudioSource volume once at start from the saved MusicStatus: 1 for ON, 0 for
 * OFF, and unchanged for anything else.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class LevelMusicController : MonoBehaviour 
{
	public AudioSource Music;
	void Start () 
	{		
		Music = gameObject.GetComponent<AudioSource> ();
		if (PlayerPrefs.GetString ("MusicStatus") == "ON") 
		{
			Music.volume = 1;
		} 
		else if (PlayerPrefs.GetString ("MusicStatus") == "OFF") 
		{
			Music.volume = 0;
		}
	}
		
	void Update () 
	{

	}
}
