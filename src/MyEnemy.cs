/*
 * Enemy that fires bullets from BulletPos on a timer while the static isAlerted flag is true.
 */
using UnityEngine;

public class MyEnemy : MonoBehaviour 
{
	public static MyEnemy instance; 
	public Transform Player;
	public GameObject Bullet;
	public GameObject MuzzleFlash;
	public Transform BulletPos;
	/// <summary>
	/// Static, so every enemy with this script shares it, and each enemy's Start resets it to
	/// false.
	/// </summary>
	public static bool isAlerted = false;
	bool chk = false;

	void Awake ()
	{
		if (instance == null) 
		{
			instance = this;
		}
	}


	void Start ()
	{
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		isAlerted = false;
	}

	void Update ()
	{
		if (isAlerted == true)
		{
			if (chk == false)
			{
				// The first shot comes after 1 second, then one every 2 seconds. chk stops Update
				// from scheduling again on every frame.
				InvokeRepeating ("InstBullet", 1f, 2f);
				print ("bullets Instantiated by 1 sec");
				chk = true;
			}
		} 
		else if (isAlerted == false)
		{
			CancelInvoke ("InstBullet");
		}
	}

	public void InstBullet ()
	{
		if (gameObject.tag == "Enemy") 
		{
			Firee ();
		}
	}

	public void MuzzleFlashOff ()
	{
		MuzzleFlash.SetActive (false);
	}

	public void Firee ()
	{
		print ("Firee");
		// Only an enemy with hp above 0 fires. Each bullet is destroyed after 2 seconds, and the
		// flash turns off after 0.1 seconds.
		if (GetComponent<Status> ().hp > 0) 
		{
			GameObject Bull = Instantiate (Bullet, BulletPos.position, BulletPos.transform.rotation);
			MuzzleFlash.SetActive (true);
			Invoke ("MuzzleFlashOff", 0.1f);
			Destroy (Bull, 2f);
		}
	}
}
