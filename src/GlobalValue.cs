/*
 * Keeps game settings and counters in PlayerPrefs behind static properties, so every read and
 * write goes straight to saved storage. The string fields hold the PlayerPrefs keys, and several
 * getters store their default on first read so the key exists from then on. Two DateTime fields
 * are loaded by Read methods and saved by Refresh methods as invariant-culture strings.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GlobalValue : MonoBehaviour {

    /// <summary>
    /// The key behind Coin. The property reads 0 when no value has ever been saved under it.
    /// </summary>
    private static String coin = "Coin";
    public static String apple = "apple";

    //七日活动分数
    public static String sevenDayValue = "sevenDayValue";

    //看视频是否自动弹出
    public static String videoAppear = "videoAppear";

    //UI样式
    public static String uiTpyeAppear = "uiTpyeAppear";

    //微博评论是否弹出
    public static String commentAppear = "commentAppear";

    //大屏奖励钱数
    public static String getNoTest_BL = "getNoTest_BL";

    //补单开关
    public static String budan = "budan";

    //广告轮播开关
    public static string getShowAdsLevel = "getShowAdsLevel";

    public static int Coin  {
        get
        {
            return PlayerPrefs.GetInt(coin,0);
        }
        set
        {
            PlayerPrefs.SetInt(coin,value);
        }
    }

    public static int SevenDayValue
    {
        get {
            return PlayerPrefs.GetInt(sevenDayValue, 0);
        }
        set {
            PlayerPrefs.SetInt(sevenDayValue, value);
        }
    }

    public static int VideoAppear
    {
        get {
            //设置的话这里值默认设为0
            if (!PlayerPrefs.HasKey(videoAppear))
            {
                PlayerPrefs.SetInt(videoAppear, 0);
            }
            return PlayerPrefs.GetInt(videoAppear, 0);
        }
        set {
            PlayerPrefs.SetInt(videoAppear, value);
        }
    }

    public static int UITpyeAppear
    {
        get
        {
            //设置的话这里值默认设为1
            if (!PlayerPrefs.HasKey(uiTpyeAppear))
            {
                PlayerPrefs.SetInt(uiTpyeAppear, 1);
            }
            return PlayerPrefs.GetInt(uiTpyeAppear, 1);
        }
        set
        {
            PlayerPrefs.SetInt(uiTpyeAppear, value);
        }
    }

    public static int CommentAppear
    {
        get
        {
            //设置的话这里值默认设为0
            if (!PlayerPrefs.HasKey(commentAppear))
            {
                PlayerPrefs.SetInt(commentAppear, 0);
            }
            return PlayerPrefs.GetInt(commentAppear, 0);
        }
        set
        {
            PlayerPrefs.SetInt(commentAppear,value);
        }
    }

    public static bool AllSoundPlay
    {
        get
        {
            // Stored as 1 for true and 0 for false, and any other stored number reads as false.
            // The key is a literal rather than one of the fields above, and this property does not
            // touch the static field allSoundPlay.
            return PlayerPrefs.GetInt("allSoundPlay", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("allSoundPlay", value == true ? 1 : 0);
        }
    }

    public static int GetNoTest_BL
    {
        get
        {
            // Reads 100 when the key has never been set.
            return PlayerPrefs.GetInt(getNoTest_BL, 100);
        }
        set
        {
            PlayerPrefs.SetInt(getNoTest_BL,value);
        }
    }

    public static int Budan
    {
        get
        {
            return PlayerPrefs.GetInt(budan, 0);
        }
        set {
            PlayerPrefs.SetInt(budan,value);
        }
    }

    public static int GetShowAdsLevel
    {
        get
        {
            return PlayerPrefs.GetInt(getShowAdsLevel,0);
        }
        set
        {
            PlayerPrefs.SetInt(getShowAdsLevel,value);
        }
    }

    public static int[] TheRecordNumber;

    public static bool allSoundPlay;

    //上次抽奖时间
    public static DateTime LastChoujiangTime;
    public static void ReadLastChoujiangTime()
    {
        // PlayerPrefs.GetString returns an empty string for a missing key, which is how a first
        // run is detected here.
        string s = PlayerPrefs.GetString("LastChoujiangTime");
        if (s == string.Empty)
        {
            // A first run sets the time back one day and saves it at once, so later reads take the
            // parsing path.
            LastChoujiangTime = DateTime.Now.AddDays(-1);
            RefreshLastChoujiangTime();
        }
        else
        {
            try
            {
                // If the string fails to parse, the exception is caught and LastChoujiangTime
                // keeps its earlier value, which is DateTime.MinValue if nothing set it before.
                LastChoujiangTime = DateTime.Parse(s, CultureInfo.InvariantCulture);

            }
            catch (Exception)
            {

            }

        }

    }

    /// <summary>
    /// Saved and read back in the invariant culture, so a change of the device's culture keeps it.
    /// </summary>
    public static void RefreshLastChoujiangTime()//06/01/2018 16:09:30
    {
        PlayerPrefs.SetString("LastChoujiangTime", LastChoujiangTime.ToString(CultureInfo.InvariantCulture));

    }

    //上次自动打开抽奖时间
    public static DateTime LastAutoOpenChoujiangTime;
    public static void ReadLastAutoOpenChoujiangTime()
    {
        // Follows the same steps as ReadLastChoujiangTime, but with its own key and field.
        string s = PlayerPrefs.GetString("LastAutoOpenChoujiangTime");
        if (s == string.Empty)
        {
            LastAutoOpenChoujiangTime = DateTime.Now.AddDays(-1);
            RefreshLastAutoOpenChoujiangTime();
        }
        else
        {
            try
            {
                LastAutoOpenChoujiangTime = DateTime.Parse(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {

            }

        }

    }

    /// <summary>
    /// Saves the value in the invariant culture so ReadLastAutoOpenChoujiangTime can parse it back.
    /// </summary>
    public static void RefreshLastAutoOpenChoujiangTime()//06/01/2018 16:09:30
    {
        PlayerPrefs.SetString("LastAutoOpenChoujiangTime", LastAutoOpenChoujiangTime.ToString(CultureInfo.InvariantCulture));

    }
}
