// The example host's scenes, built in code as the scene files would hold them: objects, tags,
// components, the public fields wired as the inspector would, and the buttons' listeners.
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host installs Build as SceneManager.sceneBuilder, and Engine.Load calls it with Engine.building
/// set, so no script gets Awake while objects are made and every public field below is wired before
/// any Awake runs.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Any other name is an empty scene: no script of this code belongs to it.
	/// </summary>
	public static void Build (string name)
	{
		if (name == "Loading")
		{
			Camera ();
			Object<Loading> ("Loading");
		}
		else if (name == "Menu_WaterMelon")
		{
			Menu ();
		}
		else if (name == "Level_Selection")
		{
			LevelSelection ();
		}
		else if (Regex.IsMatch (name, "^(Level[1-5]|Mission([1-9]|1[0-9]))$"))
		{
			Mission ();
		}
	}

	/// <summary>
	/// The GameObject constructor enters the object into Engine.objects, so making it is all it
	/// takes to be in the scene; a hidden one is skipped by GameObject.Find, gets no Awake at load
	/// and no Start or Update while hidden.
	/// </summary>
	static GameObject Object (string name, bool shown = true)
	{
		GameObject made = new GameObject (name);
		made.SetActive (shown);
		return made;
	}

	static T Object<T> (string name) where T : Component, new ()
	{
		return Object (name).AddComponent<T> ();
	}

	/// <summary>
	/// The listener is what Host's "click NAME" invokes, and only while the button is shown, since
	/// Host finds it with GameObject.Find; a null listener adds nothing.
	/// </summary>
	static GameObject Button (string name, Action onClick, bool shown = true)
	{
		GameObject button = Object (name, shown);
		button.AddComponent<Button> ().onClick.AddListener (onClick);
		return button;
	}

	/// <summary>
	/// The MainCamera tag lets Camera.main find it, and Service rides on it, so only scenes that
	/// call Camera have Service.
	/// </summary>
	static void Camera ()
	{
		GameObject camera = Object ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<Service> ();
	}

	static void Music ()
	{
		// 0.5 is only the starting volume: the tests read 0.5 before any music setting is saved,
		// then 0 and 1 once MusicStatus is OFF or ON.
		AudioSource music = Object<AudioSource> ("Music");
		music.volume = 0.5f;
		music.gameObject.AddComponent<LevelMusicController> ();
	}

	static void Menu ()
	{
		MenuGui menu = Object<MenuGui> ("MenuGui");
		menu.SettingsMenu = Object ("SettingsMenu", false);
		menu.QuitDialog = Object ("QuitDialog", false);
		menu.ButtonSound = Object<AudioSource> ("ButtonSound");
		menu.TotalCashMenu = Object<Text> ("TotalCashMenu");
		menu.TotalCoinsMenu = Object<Text> ("TotalCoinsMenu");
		menu.Games1 = Object ("Games1");
		menu.Games2 = Object ("Games2");
		Button ("Settings", menu.Settings);
		Button ("OffSettings", menu.OffSettings);
		Button ("Play", menu.Play);
		Button ("Exit", menu.Exit);
		Button ("cancelQuit", menu.cancelQuit);
		Button ("Quit", menu.Quit);
		Button ("BackButton", menu.BackButton);
		Button ("Share", menu.Share);
		Button ("More", menu.More);
		Button ("SoundButton", menu.SoundButton);
		Button ("MusicButton", menu.MusicButton);
		Button ("Shop", menu.Shop);
		Button ("OpenGames", menu.OpenGames);
		Music ();
	}

	static void LevelSelection ()
	{
		LevelSelectionMenu menu = Object<LevelSelectionMenu> ("LevelSelectionMenu");
		menu.Games = Object ("Games");
		Button ("Level1", menu.Level1);
		Button ("Level2", menu.Level2);
		Button ("Level3", menu.Level3);
		Button ("Level4", menu.Level4);
		Button ("Level5", menu.Level5);
		Button ("BackButton", menu.BackButton);
		Button ("NextButton", menu.NextButton);
		Button ("OpenGames", menu.OpenGames);
	}

	static void Mission ()
	{
		Camera ();
		// One ActionCam object is handed to both GameOver and GamePlayUi, so hiding it through
		// either is seen by both.
		GameObject actionCam = Object ("ActionCam");
		GameObject player = Object ("Player");
		player.tag = "Player";
		health health = player.AddComponent<health> ();
		// Full health is 100, so damage reads as a fraction of the bar: 30 damage leaves a fill of
		// 0.7.
		health.currentHealth = 100f;
		health.HealthBar = Object<Image> ("HealthBar");
		player.AddComponent<Gun> ();
		Object ("M24_Gun");

		TimeCounter counter = Object<TimeCounter> ("TimeCounter");
		// The tests wait 121 s or more from the start to reach the offer that follows time running
		// out.
		counter.gameTime = 120f;
		counter.mins = Object<Text> ("mins");
		counter.secs = Object<Text> ("secs");

		GameOver gameOver = Object<GameOver> ("GameOver");
		gameOver.MissionAccDialogue = Object ("MissionAccDialogue", false);
		gameOver.MissionFailedDialogue = Object ("MissionFailedDialogue", false);
		gameOver.VideoPanel = Object ("VideoPanel", false);
		// The offer buttons start hidden and go to TimeCounter's handlers; Service's reward for id
		// 3 calls back into TimeCounter.instance.AddTime.
		gameOver.VideoTime = Button ("VideoTime", counter.VideoTimeBtn, false);
		gameOver.VideoBullet = Object ("VideoBullet", false);
		gameOver.PayTime = Button ("PayTime", counter.PayTimeBtn, false);
		gameOver.PayBullet = Object ("PayBullet", false);
		// GameOver gives these two their listeners.
		gameOver.BackTime = Button ("BackTime", null, false);
		gameOver.BackBullet = Button ("BackBullet", null, false);
		gameOver.Time_Img = Object<Image> ("Time_Img");
		gameOver.Time_txt = Object<Text> ("Time_txt");
		gameOver.TotalCoins = Object<Text> ("TotalCoins");
		gameOver.TotalCash = Object<Text> ("TotalCash");
		gameOver.ActionCam = actionCam;

		GamePlayUi ui = Object<GamePlayUi> ("GamePlayUi");
		ui.PauseDialogue = Object ("PauseDialogue", false);
		// DescDialogue starts shown, and the helicopter gets the same object at the end of this
		// method.
		ui.DescDialogue = Object ("DescDialogue");
		ui.ActionCam = actionCam;
		Button ("Pause", ui.Pause);
		Button ("Resume", ui.Resume);
		Button ("Home", ui.Home);
		Button ("Restart", ui.Restart);
		Button ("Next", ui.Next);
		Button ("StartMission", ui.StartMission);
		Object<TimerManager> ("TimerManager");
		Music ();

		// A hidden template that all three shooters share; Object.Instantiate makes shown copies
		// named "Bullet(Clone)" with no components.
		GameObject bullet = Object ("Bullet", false);
		GroundEnemy ("Enemy1", new Vector3 (-10f, 0f, 60f), bullet).AddComponent<LookAt> ();
		GameObject enemy2 = GroundEnemy ("Enemy2", new Vector3 (15f, 0f, 80f), bullet);
		// Reads the MuzzleFlash that GroundEnemy has just set on MyEnemy, so Enemy2's on/off
		// effect drives its own "Enemy2 MuzzleFlash".
		enemy2.AddComponent<OnOffParticleEffects> ().MuzzleFlash = enemy2.GetComponent<MyEnemy> ().MuzzleFlash;
		// 300 hp and only a body part: the tests' KillAll spends three body hits on it against one
		// head hit per ground enemy.
		GameObject helicopter = Enemy ("Helicopter", new Vector3 (0f, 40f, 120f), 300);
		MyHelliEnemy helli = helicopter.AddComponent<MyHelliEnemy> ();
		helli.Bullet = bullet;
		helli.MuzzleFlash = Object ("Helicopter MuzzleFlash", false);
		// Shots start at the helicopter's own position, which is how the tests tell its bullets
		// apart.
		helli.BulletPos = helicopter.transform;
		helli.DescDialogue = ui.DescDialogue;
		helicopter.AddComponent<HelliEnemyLookAt> ();
	}

	/// <summary>
	/// An enemy with a body part, "NAME body", that a bullet can hit.
	/// </summary>
	static GameObject Enemy (string name, Vector3 position, int hp)
	{
		GameObject enemy = Object (name);
		// Status.ApplyDamage clears this tag at 0 hp, so anything that finds enemies by tag stops
		// seeing dead ones.
		enemy.tag = "Enemy";
		enemy.transform.position = position;
		enemy.AddComponent<Status> ().hp = hp;
		Part<Hit_Body> (enemy, "body");
		return enemy;
	}

	static void Part<T> (GameObject enemy, string part) where T : AS_BulletHiter, new ()
	{
		// The name "NAME part" is what Host.Hit looks up; RootObject ties the part back to its
		// enemy, and the AudioSource gives AddAudio a sound to play.
		T hiter = Object<T> (enemy.name + " " + part);
		hiter.RootObject = enemy;
		hiter.transform.position = enemy.transform.position;
		hiter.gameObject.AddComponent<AudioSource> ();
	}

	static GameObject GroundEnemy (string name, Vector3 position, GameObject bullet)
	{
		GameObject enemy = Enemy (name, position, 100);
		Part<Hit_Head> (enemy, "head");
		// Each ground enemy has its own hidden muzzle flash and shoots from its own position;
		// iMove and Animation are what the tests check when an enemy answers fire.
		MyEnemy shooter = enemy.AddComponent<MyEnemy> ();
		shooter.Bullet = bullet;
		shooter.MuzzleFlash = Object (name + " MuzzleFlash", false);
		shooter.BulletPos = enemy.transform;
		enemy.AddComponent<iMove> ();
		enemy.AddComponent<Animation> ();
		return enemy;
	}
}
