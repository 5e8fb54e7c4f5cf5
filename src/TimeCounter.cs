/*
 * Counts the level's time down from gameTime, using Time.time since Start, and shows it as minutes
 * and seconds. When under one second is left and objects tagged "Enemy" still exist, Update runs a
 * second countdown that offers a continue (5 s if GlobalValue.VideoAppear is 1, else 15 s). If
 * that countdown runs out, LevelFailed_Bool is set. AddTime extends the level, and BackTime ends
 * the offer early.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimeCounter : MonoBehaviour
{
    public static bool IsTimerStart;
    public static bool LevelFailed_Bool;
    public static bool LevelComplete_Bool;
    public static bool time_pause=true;
    float elapsed;
    [HideInInspector]
    public float t;
    public float gameTime;//总时间
    public float RemainingTime;//剩余时间
    public Text mins, secs;
    public Image MissionFailedDlg;
    private GameObject[] Enemy;
    private float timeNum;
    public static bool isPause;
    public static TimeCounter instance;
    void Awake()
    {
        instance = this;

    }
    void Start()
    {
        LevelFailed_Bool = false;
        LevelComplete_Bool = true;
        IsTimerStart = true;
        isPause = false;
        t = Time.time;
        // Length of the continue offer; AddTime resets to the same value.
        if (GlobalValue.VideoAppear == 1)
        {
            timeNum = 5;
        }
        else
        {
            timeNum = 15;
        }
        elapsed = 0.0f;
        RemainingTime = gameTime - elapsed;
        Enemy = GameObject.FindGameObjectsWithTag("Enemy");
    }
	
    void Update()
    {
  
        // Enemy is refreshed in every LateUpdate, so clearing all enemies stops the offer from
        // starting.
        if (RemainingTime < 1f && Enemy.Length != 0)
        {
            if (GlobalValue.VideoAppear == 1)
            {

                if (timeNum > 0)
                {
                    timeNum -= Time.deltaTime;
                    GameOver.instance.VideoPanel.SetActive(true);
                    GameOver.instance.VideoTime.SetActive(true);
                    Debug.Log(Mathf.Ceil(timeNum));
                    // Five whole-second steps: 3.4 s left gives ceil 4, so fill is 0.8.
                    GameOver.instance.Time_Img.fillAmount = Mathf.Ceil(timeNum) * 0.2f;
                    GameOver.instance.Time_txt.text = Mathf.Ceil(timeNum).ToString();
                }
                else
                {
                    GameOver.instance.VideoPanel.SetActive(false);
                    GameOver.instance.VideoTime.SetActive(false);
                    LevelFailed_Bool = true;                 
                }
            }
            else
            {
                if (timeNum > 0)
                {
                    timeNum -= Time.deltaTime;
                    GameOver.instance.VideoPanel.SetActive(true);
                    GameOver.instance.PayTime.SetActive(true);
                    GameOver.instance.BackTime.SetActive(true);
                    Debug.Log(Mathf.Ceil(timeNum));
                    // Fill in fifteenths: 7.2 s left gives 8/15.
                    GameOver.instance.Time_Img.fillAmount = Mathf.Ceil(timeNum) / 15f;
                    GameOver.instance.Time_txt.text = Mathf.Ceil(timeNum).ToString(); 
                }
                else
                {
                    GameOver.instance.VideoPanel.SetActive(false);
                    GameOver.instance.PayTime.SetActive(false);
                    GameOver.instance.BackTime.SetActive(false);
                    LevelFailed_Bool = true;
                }
            }
            
        }
    }

    void LateUpdate()
    {
        Enemy = GameObject.FindGameObjectsWithTag("Enemy");
        // While isPause is set, elapsed and RemainingTime keep their last values.
        if (!isPause)
        {
            elapsed = Time.time - t;
            RemainingTime = gameTime - elapsed;
        }
        if (RemainingTime < 0)
        {
            RemainingTime = 0f;
        }
        // Only true before the first fixed step has advanced Time.fixedTime.
        if (Time.fixedTime < 0.02f)
        {
            Time.fixedDeltaTime = 0.02f;
        }
        // For 125.7 s, min is 2 and sec is 5.
        int min = Mathf.FloorToInt(RemainingTime / 60);
        int sec = Mathf.FloorToInt(RemainingTime - (min * 60));
        mins.text = string.Format("{00:00}", min + ":");
        // The "00" format pads the seconds, so 5 shows as "05".
        secs.text = string.Format("{00:00}", sec);
    }
    public void VideoTimeBtn()
    {
        GameObject.Find("Main Camera").GetComponent<Service>().CallVideo(3);
    }
    public void PayTimeBtn()
    {    
        GameObject.Find("Main Camera").GetComponent<Service>().CallPay(1, 3);
    }
    public void BackTime()
    {
        // With timeNum at zero, the next Update hides the offer and fails the level.
        timeNum = 0f;
    }
    public void AddTime()
    {
        GameOver.instance.VideoPanel.SetActive(false);
        GameOver.instance.VideoTime.SetActive(false);
        GameOver.instance.PayTime.SetActive(false);
        GameOver.instance.BackTime.SetActive(false);
        if (GlobalValue.VideoAppear == 1)
        {
            // The clock keeps running during the offer, so the seconds it used are added back
            // along with 30. For example, gameTime 60 accepted at timeNum 2 gives 60 + 30 + 3 =
            // 93.
            gameTime = gameTime + 30 + (5f - timeNum);
            RemainingTime = gameTime - elapsed;
            timeNum = 5;
        }
        else
        {
            gameTime = gameTime + 30 + (15f - timeNum);
            RemainingTime = gameTime - elapsed;
            timeNum = 15;
        }
      
    }
}
