/*
 * Briefly slows global game time to a fifth of normal speed, then restores it.
 */
using UnityEngine;

public class TimerManager : MonoBehaviour
{
    public static TimerManager Instance { get; set; }
    
    private void Start()
    {
        Instance = this;
    }

    public void SlowMotion()
    {
        Time.timeScale = 0.2f;
        // Invoke counts scaled time, so 0.4 seconds at scale 0.2 lasts about two real seconds.
        Invoke("TimeBack", 0.4f);
    }

    void TimeBack()
    {
        Time.timeScale = 1.0f;
    }

}
