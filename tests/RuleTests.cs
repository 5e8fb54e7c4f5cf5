// Tests of the rules that need no scene of the host's: the saved values and the damage of a hit.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine and the scripts keep static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class RuleTests
{
	public RuleTests ()
	{
		// xUnit builds a new instance for each test, so every test starts with no saved values and
		// reads only the defaults.
		PlayerPrefs.DeleteAll ();
	}

	[Fact]
	public void SavedValuesDefaultAndKeepTheirKeys ()
	{
		Assert.Equal (0, GlobalValue.VideoAppear);
		Assert.Equal (0, GlobalValue.CommentAppear);
		Assert.Equal (1, GlobalValue.UITpyeAppear);
		// Reading each of these three values stores its default under its own key.
		Assert.True (PlayerPrefs.HasKey ("videoAppear") && PlayerPrefs.HasKey ("commentAppear") && PlayerPrefs.HasKey ("uiTpyeAppear"));
		Assert.Equal (100, GlobalValue.GetNoTest_BL);
		// Reading this value gives 100 but stores nothing, unlike the three above.
		Assert.False (PlayerPrefs.HasKey ("getNoTest_BL"));
		GlobalValue.VideoAppear = 1;
		Assert.Equal (1, PlayerPrefs.GetInt ("videoAppear"));
		Assert.Equal (1, GlobalValue.VideoAppear);
	}

	[Fact]
	public void AllSoundPlayIsTrueOnlyForAStoredOne ()
	{
		Assert.False (GlobalValue.AllSoundPlay);
		GlobalValue.AllSoundPlay = true;
		Assert.Equal (1, PlayerPrefs.GetInt ("allSoundPlay"));
		Assert.True (GlobalValue.AllSoundPlay);
		// Only a stored 1 reads as true; a 2 reads as false, as a 0 would.
		PlayerPrefs.SetInt ("allSoundPlay", 2);
		Assert.False (GlobalValue.AllSoundPlay);
	}

	[Fact]
	public void LotteryTimeIsADayAgoWhenMissingReadBackWhenStoredAndKeptWhenUnreadable ()
	{
		GlobalValue.ReadLastChoujiangTime ();
		// With no stored time, the value becomes a day before now, checked to within a minute, and
		// is written back in invariant-culture form.
		Assert.InRange (DateTime.Now.AddDays (-1) - GlobalValue.LastChoujiangTime, TimeSpan.Zero, TimeSpan.FromMinutes (1));
		Assert.Equal (GlobalValue.LastChoujiangTime.ToString (CultureInfo.InvariantCulture), PlayerPrefs.GetString ("LastChoujiangTime"));
		DateTime stored = new DateTime (2020, 5, 6, 7, 8, 9);
		PlayerPrefs.SetString ("LastAutoOpenChoujiangTime", stored.ToString (CultureInfo.InvariantCulture));
		GlobalValue.ReadLastAutoOpenChoujiangTime ();
		Assert.Equal (stored, GlobalValue.LastAutoOpenChoujiangTime);
		// A string that does not parse leaves the value read before it in place.
		PlayerPrefs.SetString ("LastAutoOpenChoujiangTime", "not a time");
		GlobalValue.ReadLastAutoOpenChoujiangTime ();
		Assert.Equal (stored, GlobalValue.LastAutoOpenChoujiangTime);
	}

	/// <summary>
	/// Loads a scene of that name holding an M24_Gun and an enemy with a head and a body part.
	/// </summary>
	static Status Enemy (string scene)
	{
		// The builder ignores the scene name, so every mission gets the same enemy at 10200 hp,
		// its two hit parts and the gun.
		SceneManager.sceneBuilder = name =>
		{
			GameObject enemy = new GameObject ("Enemy") { tag = "Enemy" };
			enemy.AddComponent<Status> ().hp = 10200;
			GameObject head = new GameObject ("Head");
			head.AddComponent<Hit_Head> ().RootObject = enemy;
			GameObject body = new GameObject ("Body");
			body.AddComponent<Hit_Body> ().RootObject = enemy;
			body.AddComponent<AudioSource> ();
			new GameObject ("M24_Gun");
		};
		Engine.Load (scene);
		return GameObject.Find ("Enemy").GetComponent<Status> ();
	}

	static void Hit<T> (string part) where T : AS_BulletHiter
	{
		AS_Bullet bullet = new GameObject ("Shot").AddComponent<AS_Bullet> ();
		// The hit is a default RaycastHit with a new bullet, so the damage depends only on the
		// part and the scene.
		GameObject.Find (part).GetComponent<T> ().OnHit (new RaycastHit (), bullet);
	}

	[Fact]
	public void HitsDoTheirDamageLessInMissions3To6WithTheM24AndKill ()
	{
		Status enemy = Enemy ("Mission1");
		Hit<Hit_Head> ("Head");
		Hit<Hit_Body> ("Body");
		// In Mission1 a head hit takes 10000 and a body hit takes 100, leaving 100.
		Assert.Equal (10200 - 10000 - 100, enemy.hp);
		Assert.True (GameObject.Find ("Body").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal ("Enemy", enemy.tag);
		// A third body hit takes the last 100, and the dead enemy loses its tag.
		Hit<Hit_Body> ("Body");
		Assert.Equal ("Untagged", enemy.tag);
		enemy = Enemy ("Mission3");
		Hit<Hit_Head> ("Head");
		Hit<Hit_Body> ("Body");
		// In Mission3 with the M24 active, a head hit takes only 25 and a body hit 20.
		Assert.Equal (10200 - 25 - 20, enemy.hp);
		enemy = Enemy ("Mission6");
		// With the M24 inactive, even Mission6 deals the full 10000.
		GameObject.Find ("M24_Gun").SetActive (false);
		Hit<Hit_Head> ("Head");
		Assert.Equal (10200 - 10000, enemy.hp);
	}
}
