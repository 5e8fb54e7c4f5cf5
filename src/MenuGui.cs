/*
 * Main menu controller. It opens and closes the settings and quit dialogues, toggles the saved
 * sound and music settings, and loads other scenes. Button sounds play only when SoundStatus is
 * ON.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class MenuGui : MonoBehaviour 
{
	public GameObject SettingsMenu;
	public GameObject QuitDialog;
	public AudioSource ButtonSound;
	public Text TotalCashMenu;
	public Text TotalCoinsMenu;

    public GameObject Games1;
    public GameObject Games2;
    private int Level;

	void Awake ()
	{
       
    }

	void Start () 
	{
		Time.timeScale = 1;
        // Both Games objects follow the saved UI type, which defaults to 1 and so shows them.
        if (GlobalValue.UITpyeAppear == 1)
        {
            Games1.SetActive(true);
            Games2.SetActive(true);
        }
        else
        {
            Games1.SetActive(false);
            Games2.SetActive(false);
        }

    }

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
			{
				// Escape closes the settings menu first, then the quit dialog. It opens the quit
				// dialog only when neither is shown.
				if (SettingsMenu.activeInHierarchy == true) 
				{
					SettingsMenu.SetActive (false);
				} 
				else if (QuitDialog.activeInHierarchy == true)
				{
					QuitDialog.SetActive (false);
				}
				else if (!QuitDialog.activeInHierarchy)
				{
					QuitDialog.SetActive(true);
				}
			}
	}

	public void Settings()
	{
		ButtonSoundFunction ();
		SettingsMenu.SetActive (true);
	}
	public void OffSettings()
	{
		ButtonSoundFunction ();
		SettingsMenu.SetActive (false);
	}
	public void Play ()
	{
		SceneManager.LoadScene("Level_Selection");
	}
	public void Exit ()
	{
		ButtonSoundFunction ();
		QuitDialog.SetActive (true);
	}
	public void cancelQuit()
	{
		ButtonSoundFunction ();
		QuitDialog.SetActive (false);
	}
	public void Quit ()
	{
		ButtonSoundFunction ();
		Application.Quit ();
	}
	public void BackButton ()
	{
		ButtonSoundFunction ();
		SceneManager.LoadScene("MainMenu");
	}
	public void ButtonSoundFunction ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON") 
		{
			ButtonSound.Play();
		}
	}
	public void Share ()
	{
		ButtonSoundFunction ();
	}
	public void More ()
	{
		ButtonSoundFunction ();
	}
	public void SoundButton()
	{
		// Any value other than ON becomes ON, including a missing key. The button sound is checked
		// after the switch, so it plays only when sound is being turned on.
		PlayerPrefs.SetString ("SoundStatus", PlayerPrefs.GetString ("SoundStatus") == "ON" ? "OFF" : "ON");
		ButtonSoundFunction ();
	}
	public void MusicButton()
	{
		// Any value other than OFF becomes OFF, including a missing key, so the first press on a
		// fresh install turns music off. LevelMusicController reads this value at scene start.
		PlayerPrefs.SetString ("MusicStatus", PlayerPrefs.GetString ("MusicStatus") == "OFF" ? "ON" : "OFF");
		ButtonSoundFunction ();
	}
	public void Shop ()
	{
		SceneManager.LoadScene ("Shop");
	}
	public void OpenGames()
	{
		SceneManager.LoadScene ("Intro");
	}
}
