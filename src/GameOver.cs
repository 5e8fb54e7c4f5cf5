/*
 * Decides on each physics step whether the current mission is won or lost, and shows the matching
 * end dialogue. FixedUpdate runs GameStatus, which counts the objects tagged Enemy and reads the
 * static flags TimeCounter.LevelFailed_Bool and Gun.MissionFailed. A win schedules LevelComplete
 * and raises the saved unlockedlevel value. A loss hides the video and pay panels for that kind of
 * failure and calls LevelFail. Both end methods freeze time by setting Time.timeScale to 0 and
 * call the Service component on the Main Camera object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared across scripts and keeps its value between scenes until Awake sets
	/// it back to 5.
	/// </summary>
	public static float timeNumber;
	public GameObject[] Enemy;
	public GameObject MissionAccDialogue;
	public GameObject MissionFailedDialogue;
	public GameObject VideoPanel;
	public Image Time_Img;
	public Text Time_txt;
	public GameObject VideoTime;
	public GameObject VideoBullet;
	public GameObject PayTime;
	public GameObject PayBullet;
	public GameObject BackTime;
	public GameObject BackBullet;
	public GameObject ActionCam;
	GameObject Friend;
	int Coins;
	public Text TotalCoins;
	public Text TotalCash;
	bool LevelUp;
	int  CashVal;
	/// <summary>
	/// Points to the component whose Awake ran last, so other scripts can reach it without holding
	/// a reference.
	/// </summary>
	public static GameOver instance;
	private bool Reward = true;
	void Awake()
	{
		instance = this;
		timeNumber = 5;
		Time_txt.text = timeNumber.ToString();
	}
	void GameStatus()
	{
		// The search runs again on every call, so an enemy stops counting once it is destroyed or
		// loses the Enemy tag.
		Enemy = GameObject.FindGameObjectsWithTag ("Enemy");
		if(Enemy.Length ==0 && TimeCounter.LevelFailed_Bool == false)
		{
			Invoke ("LevelComplete", 2f);
			// The flag is set at once so this branch does not run again on the physics steps
			// during the 2 second wait before LevelComplete.
			TimeCounter.LevelFailed_Bool = true;
			// Mission 1
			if (SceneManager.GetActiveScene().name == "Mission1" && PlayerPrefs.GetInt("unlockedlevel") < 2)
			{
				PlayerPrefs.SetInt("unlockedlevel", 2);
			}
			// Mission 2
			else if (SceneManager.GetActiveScene().name == "Mission2" && PlayerPrefs.GetInt("unlockedlevel") < 3)
			{
				PlayerPrefs.SetInt("unlockedlevel", 3);
			}
			// Mission 3
			else if (SceneManager.GetActiveScene().name == "Mission3" && PlayerPrefs.GetInt("unlockedlevel") < 4)
			{
				PlayerPrefs.SetInt("unlockedlevel", 4);
			}
			// Mission 4
			else if (SceneManager.GetActiveScene().name == "Mission4" && PlayerPrefs.GetInt("unlockedlevel") < 5)
			{
				PlayerPrefs.SetInt("unlockedlevel", 5);
			}
			// Mission 5 
			else if (SceneManager.GetActiveScene().name == "Mission5" && PlayerPrefs.GetInt("unlockedlevel") < 6)
			{
				PlayerPrefs.SetInt("unlockedlevel", 6);
			}
			// Mission 6
			else if (SceneManager.GetActiveScene().name == "Mission6" && PlayerPrefs.GetInt("unlockedlevel") < 7)
			{
				PlayerPrefs.SetInt("unlockedlevel", 7);
			}
			// Mission 7
			else if (SceneManager.GetActiveScene().name == "Mission7" && PlayerPrefs.GetInt("unlockedlevel") < 8)
			{
				PlayerPrefs.SetInt("unlockedlevel", 8);
			}
			// Mission 8
			else if (SceneManager.GetActiveScene().name == "Mission8" && PlayerPrefs.GetInt("unlockedlevel") < 9)
			{
				PlayerPrefs.SetInt("unlockedlevel", 9);
			}
			// Mission 9
			else if (SceneManager.GetActiveScene().name == "Mission9" && PlayerPrefs.GetInt("unlockedlevel") < 10)
			{
				PlayerPrefs.SetInt("unlockedlevel", 10);
			}
			// Mission 10
			else if (SceneManager.GetActiveScene().name == "Mission10" && PlayerPrefs.GetInt("unlockedlevel") < 11)
			{
				PlayerPrefs.SetInt("unlockedlevel", 11);
			}
			// Mission 11
			else if (SceneManager.GetActiveScene().name == "Mission11" && PlayerPrefs.GetInt("unlockedlevel") < 12)
			{
				PlayerPrefs.SetInt("unlockedlevel", 12);
			}
			// Mission 12
			else if (SceneManager.GetActiveScene().name == "Mission12" && PlayerPrefs.GetInt("unlockedlevel") < 13)
			{
				PlayerPrefs.SetInt("unlockedlevel", 13);
			}
			// Mission 13
			else if (SceneManager.GetActiveScene().name == "Mission13" && PlayerPrefs.GetInt("unlockedlevel") < 14)
			{
				PlayerPrefs.SetInt("unlockedlevel", 14);
			}
			// Mission 14
			else if (SceneManager.GetActiveScene().name == "Mission14" && PlayerPrefs.GetInt("unlockedlevel") < 15)
			{
				PlayerPrefs.SetInt("unlockedlevel", 15);
			}
			// Mission 15
			else if (SceneManager.GetActiveScene().name == "Mission15" && PlayerPrefs.GetInt("unlockedlevel") < 16)
			{
				PlayerPrefs.SetInt("unlockedlevel", 16);
			}
			// Mission 16
			else if (SceneManager.GetActiveScene().name == "Mission16" && PlayerPrefs.GetInt("unlockedlevel") < 17)
			{
				PlayerPrefs.SetInt("unlockedlevel", 17);
			}
			// Mission 17
			else if (SceneManager.GetActiveScene().name == "Mission17" && PlayerPrefs.GetInt("unlockedlevel") < 18)
			{
				PlayerPrefs.SetInt("unlockedlevel", 18);
			}
			// Mission 18
			else if (SceneManager.GetActiveScene().name == "Mission18" && PlayerPrefs.GetInt("unlockedlevel") < 19)
			{
				PlayerPrefs.SetInt("unlockedlevel", 19);
			}
			// Mission 19
			else if (SceneManager.GetActiveScene().name == "Mission19" && PlayerPrefs.GetInt("unlockedlevel") < 20)
			{
				PlayerPrefs.SetInt("unlockedlevel", 20);
			}
		}
		else if(Enemy.Length!=0 && TimeCounter.LevelFailed_Bool == true)
		{
			VideoPanel.SetActive(false);
			VideoTime.SetActive(false);
			PayTime.SetActive(false);
			// Invoke with a delay of 0 schedules LevelFail instead of calling it directly.
			Invoke("LevelFail", 0);
			print("Mission Failed");
			print ("Invoke");
			TimeCounter.LevelFailed_Bool = false;
		}
		else if (Enemy.Length > 0 && Gun.MissionFailed == true)
		{
			VideoPanel.SetActive (false);
			VideoBullet.SetActive (false);
			PayBullet.SetActive (false);
			Invoke ("LevelFail", 0);
			Gun.MissionFailed = false;
		}
	}
	void Start ()
	{
		Time.timeScale = 1;
		LevelUp = true;
		// The listeners look up TimeCounter.instance and Gun.instance when the button is clicked,
		// not when the listener is added.
		BackTime.GetComponent<Button>().onClick.AddListener(() => {TimeCounter.instance.BackTime();});
		BackBullet.GetComponent<Button>().onClick.AddListener(() => {Gun.instance.BackBullet();});
		ActionCam.SetActive (true);
  }
	void LevelComplete ()
	{
		MissionAccDialogue.SetActive (true);
		ActionCam.SetActive (false);
		// At a time scale of 0, Unity stops calling FixedUpdate, so GameStatus does not run while
		// the dialogue is open.
		Time.timeScale = 0 ;
		if (LevelUp == true) 
		{
			LevelUp = false;
		}
        // Both calls look up the object named Main Camera and expect a Service component on it.
        GameObject.Find("Main Camera").GetComponent<Service>().CallShowAds();
        GameObject.Find("Main Camera").GetComponent<Service>().CallUIType();
    }

    void LevelFail ()
	{
		MissionFailedDialogue.SetActive (true);
		ActionCam.SetActive (false);
		Time.timeScale = 0 ;
		if (LevelUp == true) 
		{
			LevelUp = false;
		}
		GameObject.Find("Main Camera").GetComponent<Service>().CallShowAds();
        GameObject.Find("Main Camera").GetComponent<Service>().CallUIType();
    }
	void FixedUpdate ()
	{
		GameStatus ();
	}
}
