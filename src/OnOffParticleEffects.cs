/*
 * Plays an enemy's firing animation and muzzle flash one second after it sees the static
 * GunHanddle.fire flag set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OnOffParticleEffects : MonoBehaviour
{
	public GameObject MuzzleFlash;

	void Awake ()
	{
		GunHanddle.fire = false;
	}

	void Start ()
	{

	}

	void Update ()
	{
		if (GunHanddle.fire) 
		{
			// Runs on every frame while the flag is set, so many delayed calls can queue up.
			// Animations checks the flag again when each one runs.
			Invoke ("Animations", 1f);
		}
	}

	public void On ()
	{
		MuzzleFlash.SetActive (true);
	}

	void Animations()
	{
		if (GunHanddle.fire)
		{
			gameObject.GetComponent<iMove>().Stop();
			gameObject.GetComponent<Animation>().Play("Shot_Rifle");
			transform.LookAt (GameObject.FindGameObjectWithTag ("Player").transform);
			MuzzleFlash.SetActive (true);
		}
	}
}
