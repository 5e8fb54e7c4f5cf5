/*
 * While the static GunHanddle.fire flag is set, each frame stops this object's iMove, plays the
 * Shot_Rifle animation and turns the object toward the one tagged Player.
 */
using UnityEngine;

public class LookAt : MonoBehaviour 
{
	void Start () 
	{
		
		
	}

	void Update () 
	{
		Animations ();
	}

	void Animations()
	{
		if (GunHanddle.fire)
		{
			gameObject.GetComponent<iMove>().Stop();
			gameObject.GetComponent<Animation>().Play("Shot_Rifle");
			transform.LookAt (GameObject.FindGameObjectWithTag ("Player").transform);
		}
			
	}

}
