// Tests of the game's jobs, each run on the example host's scenes through its typed commands, as
// the program joins the scripts.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit makes a new instance per test, so the constructor runs before each one; the tests share
/// static state (the engine, the clock, PlayerPrefs, static flags), and xUnit does not run the
/// tests of one class in parallel.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Catches all console output, which is where print, Debug.Log, the sound log and Host's
	/// messages go.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	public JobTests ()
	{
		// Wipes the saved values, in memory and in the file, so settings and unlocks from earlier
		// tests or runs do not carry over.
		PlayerPrefs.DeleteAll ();
		Console.SetOut (log);
	}

	/// <summary>
	/// Clearing the log first makes Logged count only this play's lines; Host.Start then resets
	/// timeScale and the quit flag, loads the scene and runs one frame. Game time itself is not
	/// reset, but Load drops pending Invokes and Destroys.
	/// </summary>
	void Play (string scene, params string[] commands)
	{
		log.GetStringBuilder ().Clear ();
		Host.Start (scene);
		Do (commands);
	}

	/// <summary>
	/// Command's result is ignored here; only the quit test reads it.
	/// </summary>
	static void Do (params string[] commands)
	{
		foreach (string command in commands)
		{
			Host.Command (command);
		}
	}

	int Logged (string line)
	{
		// Counts whole lines equal to the text, so "CallPay 1 3: unpaid" must match Service's
		// print exactly; the empty piece after the last newline never matches.
		return log.ToString ().Split (Environment.NewLine).Count (l => l == line);
	}

	static string Scene
	{
		get { return SceneManager.GetActiveScene ().name; }
	}

	static bool Shown (string name)
	{
		// GameObject.Find returns only shown objects in the scene, so hidden and destroyed ones
		// both read false.
		return GameObject.Find (name);
	}

	static string Text (string name)
	{
		// Throws if the object is hidden, so callers read text only from objects they expect to be
		// shown.
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	static float Fill (string name)
	{
		return GameObject.Find (name).GetComponent<Image> ().fillAmount;
	}

	static bool Faces (Transform from, Vector3 target)
	{
		// Transform.LookAt stores the normalized direction as forward, so an object that faced the
		// point from where it stands matches it to within float rounding, which 0.001 allows for.
		return (from.forward - (target - from.position).normalized).magnitude < 0.001f;
	}

	/// <summary>
	/// The dialog is shown, the action camera is off, time is frozen and the ads were called.
	/// </summary>
	void AssertEnded (string dialogue)
	{
		Assert.True (Shown (dialogue));
		Assert.False (Shown ("ActionCam"));
		Assert.Equal (0f, Time.timeScale);
		// Counts since Play cleared the log, so the ads and the UI type must each be called
		// exactly once for the ending.
		Assert.Equal (1, Logged ("CallShowAds"));
		Assert.Equal (1, Logged ("CallUIType"));
	}

	static void KillAll ()
	{
		// One head hit for each 100 hp ground enemy and three body hits for the 300 hp helicopter;
		// each hit runs a frame.
		Do ("hit head Enemy1", "hit head Enemy2", "hit body Helicopter", "hit body Helicopter", "hit body Helicopter");
	}

	[Fact]
	public void SplashCallsTheUITypeAndLoadsTheMenu3SecondsLater ()
	{
		// Host.Start's frame plus 145 frames of 0.02 s give 2.92 s of game time, short of 3 s; ten
		// more frames pass it, and the load lands at the end of that frame.
		Play ("Loading", "wait 2.9");
		Assert.Equal (1, Logged ("CallUIType"));
		Assert.Equal ("Loading", Scene);
		Do ("wait 0.2");
		Assert.Equal ("Menu_WaterMelon", Scene);
	}

	[Fact]
	public void MenuButtonsLoadTheirScenes ()
	{
		// Shop, Intro and MainMenu have no layout in Scenes.Build, so they load empty, but the
		// active scene still takes their names.
		foreach ((string button, string scene) in new[] { ("Play", "Level_Selection"), ("Shop", "Shop"), ("OpenGames", "Intro"), ("BackButton", "MainMenu") })
		{
			Play ("Menu_WaterMelon", "click " + button);
			Assert.Equal (scene, Scene);
		}
	}

	[Fact]
	public void MenuPanelsOpenAndCloseEscapeClosesSettingsFirstAndQuitEnds ()
	{
		Play ("Menu_WaterMelon", "click Settings");
		Assert.True (Shown ("SettingsMenu"));
		Do ("click OffSettings");
		Assert.False (Shown ("SettingsMenu"));
		Do ("click Exit");
		Assert.True (Shown ("QuitDialog"));
		Do ("click cancelQuit");
		Assert.False (Shown ("QuitDialog"));
		// Exit then Settings leaves both panels open, and one escape closes only Settings.
		Do ("click Exit", "click Settings", "escape");
		Assert.True (!Shown ("SettingsMenu") && Shown ("QuitDialog"));
		Do ("escape");
		Assert.False (Shown ("QuitDialog"));
		Do ("escape");
		Assert.True (Shown ("QuitDialog"));
		// Host.Command returns false only once Application.isQuitting has been set.
		Assert.False (Host.Command ("click Quit"));
	}

	[Fact]
	public void SoundAndMusicButtonsTurnTheirSettingsInTurn ()
	{
		Play ("Menu_WaterMelon", "click Settings");
		Assert.Equal (0, Logged ("(sound) ButtonSound"));
		Do ("click SoundButton");
		Assert.Equal ("ON", PlayerPrefs.GetString ("SoundStatus"));
		// The button sound plays when sound is turned on, not when it is turned off.
		Assert.Equal (1, Logged ("(sound) ButtonSound"));
		Do ("click SoundButton");
		Assert.Equal ("OFF", PlayerPrefs.GetString ("SoundStatus"));
		Assert.Equal (1, Logged ("(sound) ButtonSound"));
		Func<float> volume = () => GameObject.Find ("Music").GetComponent<AudioSource> ().volume;
		Assert.Equal (0.5f, volume ());
		Do ("click MusicButton");
		Assert.Equal ("OFF", PlayerPrefs.GetString ("MusicStatus"));
		// PlayerPrefs survive a new Play, so the rebuilt menu starts with the saved OFF music
		// setting.
		Play ("Menu_WaterMelon");
		Assert.Equal (0f, volume ());
		Do ("click MusicButton");
		Assert.Equal ("ON", PlayerPrefs.GetString ("MusicStatus"));
		Play ("Mission1");
		Assert.Equal (1f, volume ());
	}

	[Fact]
	public void GamesButtonsAreShownOnlyForUITypeOne ()
	{
		Play ("Menu_WaterMelon");
		Assert.True (Shown ("Games1") && Shown ("Games2"));
		Play ("Level_Selection");
		Assert.True (Shown ("Games"));
		// Set between Plays, so the rebuilt scenes see the new value.
		GlobalValue.UITpyeAppear = 0;
		Play ("Menu_WaterMelon");
		Assert.False (Shown ("Games1") || Shown ("Games2"));
		Play ("Level_Selection");
		Assert.False (Shown ("Games"));
	}

	[Fact]
	public void LevelSelectionLoadsLevelsAtNormalSpeedAndItsOtherScenes ()
	{
		foreach ((string command, string scene) in new[] { ("click Level1", "Level1"), ("click Level2", "Level2"), ("click Level3", "Level3"), ("click Level4", "Level4"), ("click Level5", "Level5"), ("click BackButton", "Menu_WaterMelon"), ("click NextButton", "SelectionScene"), ("click OpenGames", "Intro"), ("escape", "Menu_City") })
		{
			Play ("Level_Selection");
			// Freezing time first shows that loading a level itself restores timeScale 1, since
			// Host.Start resets it only on Play.
			Time.timeScale = 0f;
			Do (command);
			Assert.Equal (scene, Scene);
			if (scene.StartsWith ("Level"))
			{
				Assert.Equal (1f, Time.timeScale);
			}
		}
	}

	[Fact]
	public void ClockShowsMinutesAndSecondsAndStopsWhilePaused ()
	{
		Play ("Mission1");
		// 125.72 s reads 2 minutes and 5 seconds; while paused, deltaTime is 0 and the clock
		// holds, and 10 s after Resume about 115.7 s reads 55 seconds.
		TimeCounter.instance.gameTime = 125.72f;
		Do ("wait 0.02");
		Assert.Equal ("2:", Text ("mins"));
		Assert.Equal ("05", Text ("secs"));
		Do ("click StartMission", "click Pause", "wait 10");
		Assert.Equal ("05", Text ("secs"));
		Do ("click Resume", "wait 10");
		Assert.Equal ("55", Text ("secs"));
	}

	[Fact]
	public void VideoOfferCountsDownFiveSecondsAndItsVideoAddsTime ()
	{
		GlobalValue.VideoAppear = 1;
		Play ("Mission1", "wait 121.5");
		Assert.True (Shown ("VideoPanel") && Shown ("VideoTime"));
		// A fill of 0.6 is three fifths of the five-second countdown, matching the "3" shown.
		Assert.Equal ("3", Text ("Time_txt"));
		Assert.Equal (0.6f, Fill ("Time_Img"), 3);
		Assert.Equal ("0:", Text ("mins"));
		Assert.Equal ("00", Text ("secs"));
		Do ("click VideoTime");
		Assert.False (Shown ("VideoPanel") || Shown ("VideoTime"));
		// 30 s and the 2.48 s that the countdown used, 1.52 s after the first time out.
		Assert.Equal ("30", Text ("secs"));
	}

	[Fact]
	public void PayOfferCountsDownFifteenSecondsAndAddsTimeOnlyWhenPaid ()
	{
		Play ("Mission1", "wait 121.5");
		Assert.True (Shown ("VideoPanel") && Shown ("PayTime") && Shown ("BackTime") && !Shown ("VideoTime"));
		Assert.Equal ("13", Text ("Time_txt"));
		Do ("click PayTime");
		Assert.Equal (1, Logged ("CallPay 1 3: unpaid"));
		Assert.True (Shown ("PayTime"));
		Assert.Equal ("00", Text ("secs"));
		// Set in try and cleared in finally, so a failing click cannot leave payments accepted for
		// later tests.
		Service.Paid = true;
		try
		{
			Do ("click PayTime");
		}
		finally
		{
			Service.Paid = false;
		}
		Assert.False (Shown ("VideoPanel") || Shown ("PayTime") || Shown ("BackTime"));
		Assert.Equal ("30", Text ("secs"));
	}

	[Fact]
	public void CountdownEndBackTimeAndBackBulletFailTheMission ()
	{
		GlobalValue.VideoAppear = 1;
		// 125 s is past the 120 s limit and the whole five-second video countdown.
		Play ("Mission1", "wait 125");
		Assert.False (Shown ("VideoPanel") || Shown ("VideoTime"));
		AssertEnded ("MissionFailedDialogue");
		GlobalValue.VideoAppear = 0;
		Play ("Mission1", "wait 121", "click BackTime", "wait 0.04");
		Assert.False (Shown ("VideoPanel") || Shown ("PayTime") || Shown ("BackTime"));
		AssertEnded ("MissionFailedDialogue");
		Play ("Mission1");
		// BackBullet is hidden and Host.Click finds only shown buttons, so its listener is invoked
		// directly.
		GameOver.instance.BackBullet.GetComponent<Button> ().onClick.Invoke ();
		Do ("wait 0.04");
		AssertEnded ("MissionFailedDialogue");
	}

	[Fact]
	public void KillingEveryEnemyWinsTwoSecondsLaterAndUnlocksTheNextMission ()
	{
		Play ("Mission1");
		KillAll ();
		// The win shows between 1.9 s and 2.1 s after the last kill.
		Do ("wait 1.9");
		Assert.False (Shown ("MissionAccDialogue"));
		Do ("wait 0.2");
		AssertEnded ("MissionAccDialogue");
		// Prefs were wiped in the constructor, so winning Mission1 sets the unlock to 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockedlevel"));
	}

	[Fact]
	public void AWinNeverLowersTheUnlockedLevelAndALevelSceneUnlocksNothing ()
	{
		PlayerPrefs.SetInt ("unlockedlevel", 5);
		Play ("Mission1");
		KillAll ();
		Assert.Equal (5, PlayerPrefs.GetInt ("unlockedlevel"));
		// Wiped again so that HasKey below shows a Level scene saves no unlock at all.
		PlayerPrefs.DeleteAll ();
		Play ("Level1");
		KillAll ();
		Do ("wait 2.1");
		Assert.True (Shown ("MissionAccDialogue"));
		Assert.False (PlayerPrefs.HasKey ("unlockedlevel"));
	}

	[Fact]
	public void EscapeWaitsForTheDescriptionThenEscapeAndPausePauseAndResume ()
	{
		Action<bool> assertPaused = paused =>
		{
			Assert.Equal (paused, Shown ("PauseDialogue"));
			Assert.Equal (!paused, Shown ("ActionCam"));
			Assert.Equal (paused ? 0f : 1f, Time.timeScale);
		};
		// An escape while the description is shown leaves the game running.
		Play ("Mission1", "escape");
		Assert.True (Shown ("DescDialogue"));
		assertPaused (false);
		Do ("click StartMission", "escape");
		Assert.False (Shown ("DescDialogue"));
		assertPaused (true);
		Do ("escape");
		assertPaused (false);
		Do ("click Pause");
		assertPaused (true);
		Do ("click Resume");
		assertPaused (false);
	}

	[Fact]
	public void HomeRestartAndNextClearTheFailFlagsAndLoadTheirScenes ()
	{
		foreach ((string button, string scene) in new[] { ("Home", "Menu_WaterMelon"), ("Restart", "Mission2"), ("Next", "Level_Selection") })
		{
			Play ("Mission2", "click Pause");
			// Both flags are set while paused, so each button must clear them and put timeScale
			// back from 0 to 1.
			Gun.MissionFailed = TimeCounter.LevelFailed_Bool = true;
			Do ("click " + button);
			Assert.Equal (scene, Scene);
			Assert.False (Gun.MissionFailed || TimeCounter.LevelFailed_Bool);
			Assert.Equal (1f, Time.timeScale);
		}
	}

	[Fact]
	public void AlertedGroundEnemiesFireEveryTwoSecondsWhileAlive ()
	{
		Play ("Mission1", "wait 3");
		Assert.Equal (0, Logged ("Firee"));
		// The fire frame alerts at t0, and the first shots come at t0+1, one from each ground
		// enemy.
		Do ("fire", "wait 0.96");
		Assert.Equal (0, Logged ("Firee"));
		Do ("wait 0.04");
		Assert.Equal (2, Logged ("Firee"));
		// The first bullet made, which is Enemy1's, since behaviours run in object order.
		GameObject bullet = GameObject.Find ("Bullet(Clone)");
		Assert.True (Shown ("Enemy1 MuzzleFlash"));
		Do ("wait 0.1");
		Assert.False (Shown ("Enemy1 MuzzleFlash"));
		// Enemy1 dies at about t0+1.12; at t0+2.92 its bullet, made at t0+1 with 2 s to live, is
		// still there, and by t0+3.02 it is gone and only Enemy2 has fired again.
		Do ("hit head Enemy1", "wait 1.8");
		Assert.Contains (bullet, Engine.objects);
		Do ("wait 0.1");
		Assert.DoesNotContain (bullet, Engine.objects);
		Assert.Equal (3, Logged ("Firee"));
	}

	[Fact]
	public void HelicopterFacesThePlayerAndFiresOnceAlertedOrTheDescriptionClosesUntilDead ()
	{
		// Each shot comes 3 to 5 s after it is queued and its bullet lasts 2 s: a look each second
		// over 6 s sees the first.
		Func<bool> fires = () =>
		{
			bool seen = false;
			for (int second = 0; second < 6; second++)
			{
				Do ("wait 1");
				Vector3 helicopter = GameObject.Find ("Helicopter").transform.position;
				// The helicopter's shots start exactly at its position, so a distance of 0 tells
				// them from the ground enemies' shots.
				seen |= Engine.objects.Any (o => o.name == "Bullet(Clone)" && (o.transform.position - helicopter).magnitude == 0f);
			}
			return seen;
		};
		Play ("Mission1");
		Assert.True (Faces (GameObject.Find ("Helicopter").transform, GameObject.Find ("Player").transform.position));
		// Not alerted and with the description open, it holds fire.
		Assert.False (fires ());
		Do ("click StartMission");
		Assert.True (fires ());
		Play ("Mission1", "fire");
		Assert.True (fires ());
		KillAll ();
		// Two seconds let any bullet still in flight expire before looking again.
		Do ("wait 2");
		Assert.False (fires ());
	}

	[Fact]
	public void EnemiesAnswerTheShotTheSecondOneSecondLaterWithItsFlash ()
	{
		Play ("Mission1");
		// On shows the flash at once.
		GameObject.Find ("Enemy2").GetComponent<OnOffParticleEffects> ().On ();
		Assert.True (Shown ("Enemy2 MuzzleFlash"));
		Play ("Mission1", "fire");
		Action<string> assertAnswers = name =>
		{
			GameObject enemy = GameObject.Find (name);
			Assert.False (enemy.GetComponent<iMove> ().enabled);
			Assert.Equal ("Shot_Rifle", enemy.GetComponent<Animation> ().playing);
			Assert.True (Faces (enemy.transform, GameObject.Find ("Player").transform.position));
		};
		assertAnswers ("Enemy1");
		Do ("wait 0.9");
		// Enemy2 is still on its path 0.9 s after the shot.
		Assert.True (GameObject.Find ("Enemy2").GetComponent<iMove> ().enabled);
		// The ground enemies' own shot at 1 s turns the flash off after 0.1 s.
		Do ("wait 0.6");
		assertAnswers ("Enemy2");
		Assert.True (Shown ("Enemy2 MuzzleFlash"));
		Play ("Mission1");
		// Host.Start does not touch GunHanddle.fire, so this shows the new mission clears it.
		Assert.False (GunHanddle.fire);
	}

	[Fact]
	public void HealthBarFollowsDamageAndStopsAtZero ()
	{
		Play ("Mission1", "damage 30");
		Assert.Equal (0.7f, Fill ("HealthBar"), 3);
		// 100 - 30 - 80 is -10, and the Image setter clamps the fill to 0.
		Do ("damage 80");
		Assert.Equal (0f, Fill ("HealthBar"));
		Assert.Equal (1, Logged ("Level Failed!"));
		Play ("Mission1");
		KillAll ();
		Do ("damage 30");
		// With every enemy dead, damage reports a win rather than a loss.
		Assert.Equal (1, Logged ("You Won!"));
	}

	[Fact]
	public void SlowMotionLastsTwoSecondsOfRealTime ()
	{
		Play ("Mission1");
		TimerManager.Instance.SlowMotion ();
		Assert.Equal (0.2f, Time.timeScale);
		Do ("wait 1.9");
		Assert.Equal (0.2f, Time.timeScale);
		// Host's wait counts real 0.02 s frames; at scale 0.2, two real seconds are only 0.4 s of
		// game time, and normal speed returns after them.
		Do ("wait 0.2");
		Assert.Equal (1f, Time.timeScale);
	}
}
