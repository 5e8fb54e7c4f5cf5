/*
 * Helicopter enemy that turns toward the player and fires at random delays once alerted or once
 * the description dialogue is closed.
 */
using UnityEngine;

public class MyHelliEnemy : MonoBehaviour
{
	public static MyHelliEnemy instance; 
	public Transform Player;
	public GameObject Bullet;
	public GameObject MuzzleFlash;
	public Transform BulletPos;
	public GameObject DescDialogue;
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
		// && binds tighter than ||, so this holds when isAlerted is true or when the description
		// dialogue is closed.
		if (isAlerted == true || isAlerted == false && DescDialogue.activeInHierarchy == false)
		{
			transform.LookAt (Player);
			if (chk == false)
			{
				InvokeRepeating ("InstBullet", 1f, 1f);
				chk = true;
			}
		} 
	}

	public void InstBullet ()
	{
		if (gameObject.tag == "Enemy") 
		{
			// InstBullet runs every second, but each shot waits a further 3 to 5 seconds, so
			// several shots can be pending at once.
			Invoke ("Firee", Random.Range (3f, 5f));
		}
	}

	public void MuzzleFlashOff ()
	{
		MuzzleFlash.SetActive (false);
	}

	public void Firee ()
	{
		if (GetComponent<Status> ().hp > 0) 
		{
			GameObject Bull = Instantiate (Bullet, BulletPos.position, BulletPos.transform.rotation);
			MuzzleFlash.SetActive (true);
			Invoke ("MuzzleFlashOff", 0.1f);
			Destroy (Bull, 2f);
		}
	}
}
