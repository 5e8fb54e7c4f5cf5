/*
 * Deals head-hit damage to the root object's Status, then plays hit audio and runs the base hit
 * handling.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Hit_Head : AS_BulletHiter {
	
	public override void OnHit (RaycastHit hit, AS_Bullet bullet) {
		

		if (RootObject.GetComponent<Status>() && GameObject.Find("M24_Gun") &&
		    (SceneManager.GetActiveScene().name == "Mission3" ||
		     SceneManager.GetActiveScene().name == "Mission4" ||
		     SceneManager.GetActiveScene().name == "Mission5" ||
		     SceneManager.GetActiveScene().name == "Mission6")) {
			// Damage is 25 in Mission3 to Mission6 while M24_Gun exists, else 10000; the force
			// scale is an integer from 0 to 19 and the last argument is always 2.
			RootObject.GetComponent<Status>().ApplyDamage(25, bullet.transform.forward * Random.Range(0, 20), 2);
		} else {

			RootObject.GetComponent<Status>().ApplyDamage(10000, bullet.transform.forward * Random.Range(0, 20), 2);
		}
		AddAudio(hit.point);
		base.OnHit(hit, bullet);
	}

}
