/*
 * Handles pausing, resuming and leaving a mission from its UI, and keeps Time.timeScale, the
 * action camera and TimeCounter.IsTimerStart in step with each other.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlayUi : MonoBehaviour 
{
	public GameObject PauseDialogue;
	public GameObject ActionCam;
	public GameObject DescDialogue;

	void Awake ()
	{

	}

	void Start () 
	{
		Time.timeScale = 1;
		ActionCam.SetActive (true);
	}

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			// Escape pauses only while time runs at 1 and neither the description nor the pause
			// dialogue is shown. It resumes only when the pause dialogue is open and the
			// description is closed.
			if (Time.timeScale == 1f && DescDialogue.activeInHierarchy == false && PauseDialogue.activeInHierarchy == false) 
			{
				PauseDialogue.SetActive (true);
				ActionCam.SetActive (false);
				TimeCounter.IsTimerStart = false;
				Time.timeScale = 0;	
			} 
			else if (DescDialogue.activeInHierarchy == false && PauseDialogue.activeInHierarchy == true) 
			{
				PauseDialogue.SetActive (false);
				Time.timeScale = 1;
				TimeCounter.IsTimerStart = true;
				ActionCam.SetActive (true);
			}
		}
	}

	public void Pause()
	{
		if (Time.timeScale == 1 && PauseDialogue.activeInHierarchy == false) 
		{
			PauseDialogue.SetActive (true);
			ActionCam.SetActive (false);
			Time.timeScale = 0;
			TimeCounter.IsTimerStart = false;
		}
	}

	public void Resume ()
	{
		Time.timeScale = 1;
		TimeCounter.IsTimerStart = true;
		ActionCam.SetActive (true);
		PauseDialogue.SetActive (false);
		print ("Resumed");
	}
		
	public void Home()
	{	
		Time.timeScale = 1;
		// Static flags keep their values across scene loads, so they are cleared before loading.
		// Otherwise GameOver in the next scene would see a stale failure.
		Gun.MissionFailed = false;
		TimeCounter.LevelFailed_Bool = false;
		SceneManager.LoadScene ("Menu_WaterMelon");
		ActionCam.SetActive (false);
	}

	public void Restart ()
	{		
		Gun.MissionFailed = false;
		TimeCounter.LevelFailed_Bool = false;
		Time.timeScale = 1;
		// Restores Unity's default physics step of 0.02 seconds.
		Time.fixedDeltaTime = 0.02f;
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		ActionCam.SetActive (true);
		TimeCounter.IsTimerStart = true;
	}

	public void Next ()
	{		
		Time.timeScale = 1;
		Gun.MissionFailed = false;
		TimeCounter.LevelFailed_Bool = false;
		SceneManager.LoadScene("Level_Selection");
		ActionCam.SetActive (false);
	}

	public void StartMission ()
	{
		Time.timeScale = 1;
		DescDialogue.SetActive (false);
	}
}
