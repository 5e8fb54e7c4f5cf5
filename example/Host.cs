// The example host: plays the engine's part, as Unity would. It starts a scene, runs frames of
// 0.02 s, reads typed commands and prints what the player would see.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	const float Step = 0.02f;

	static void Main (string[] args)
	{
		Start (args.Length > 0 ? args[0] : "Loading");
		string line;
		while ((line = Console.ReadLine ()) != null && Command (line))
		{
		}
	}

	/// <summary>
	/// Opens the scene, presses Play and runs the first frame.
	/// </summary>
	public static void Start (string scene)
	{
		Time.timeScale = 1f;
		Application.isQuitting = false;
		SceneManager.sceneBuilder = Scenes.Build;
		Engine.Load (scene);
		Engine.Frame (Step);
	}

	/// <summary>
	/// Carries out one typed command; false once the game ends. A command that acts runs a frame.
	/// </summary>
	public static bool Command (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length > 0 ? words[0] : "")
		{
			case "wait":
				for (int frames = (int)Math.Round (float.Parse (words[1], CultureInfo.InvariantCulture) / Step); frames > 0; frames--)
				{
					Engine.Frame (Step);
				}
				break;
			case "escape":
				Engine.Press (KeyCode.Escape);
				Engine.Frame (Step);
				break;
			case "click":
				Click (words[1]);
				break;
			case "fire":
				GunHanddle.fire = MyEnemy.isAlerted = MyHelliEnemy.isAlerted = true;
				Engine.Frame (Step);
				break;
			case "hit":
				Hit (words[1], words[2]);
				break;
			case "damage":
				GameObject.FindGameObjectWithTag ("Player").GetComponent<health> ().TakeDamage (float.Parse (words[1], CultureInfo.InvariantCulture));
				Engine.Frame (Step);
				break;
			case "show":
				Show ();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine ("commands: wait SECONDS, escape, click NAME, fire, hit head|body NAME, damage AMOUNT, show, quit");
				break;
		}
		return !Application.isQuitting;
	}

	static void Click (string name)
	{
		GameObject shown = GameObject.Find (name);
		Button button = shown ? shown.GetComponent<Button> () : null;
		if (!button)
		{
			Console.WriteLine (name + " is not shown");
			return;
		}
		button.onClick.Invoke ();
		Engine.Frame (Step);
	}

	/// <summary>
	/// The player's bullet, facing from the player to the enemy, hits that part of it.
	/// </summary>
	static void Hit (string part, string name)
	{
		GameObject enemy = GameObject.Find (name);
		GameObject hit = GameObject.Find (name + " " + part);
		if (!enemy || !hit)
		{
			Console.WriteLine (name + " has no " + part + " shown");
			return;
		}
		AS_Bullet bullet = new GameObject ("Shot").AddComponent<AS_Bullet> ();
		bullet.transform.position = GameObject.FindGameObjectWithTag ("Player").transform.position;
		bullet.transform.LookAt (enemy.transform);
		hit.GetComponent<AS_BulletHiter> ().OnHit (new RaycastHit { point = hit.transform.position }, bullet);
		Engine.Frame (Step);
	}

	static void Show ()
	{
		Scene scene = SceneManager.GetActiveScene ();
		Console.WriteLine ("scene " + scene.name + " (" + scene.buildIndex + "), timeScale " + Time.timeScale);
		foreach (GameObject shown in Engine.objects)
		{
			if (shown.activeSelf)
			{
				Text text = shown.GetComponent<Text> ();
				Image image = shown.GetComponent<Image> ();
				AudioSource sound = shown.GetComponent<AudioSource> ();
				Console.WriteLine ("  " + shown.name + (text ? ": \"" + text.text + "\"" : "") + (image ? ": fill " + image.fillAmount : "") + (sound ? ": volume " + sound.volume : ""));
			}
		}
	}
}
