/*
 * Deals bullet damage to the root object's Status when this body part is hit, then plays hit audio
 * and runs the base hit handling.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Hit_Body : AS_BulletHiter {
	
	public int deadbody;
	public static Hit_Body HB;

	
	// Use this for initialization
	void Start () {
		// The last instance to run Start is the one HB holds.
		Hit_Body.HB = this;
	}

	public override void OnHit (RaycastHit hit, AS_Bullet bullet) {
		if (RootObject.GetComponent<Status>() && GameObject.Find("M24_Gun") &&
		    (SceneManager.GetActiveScene().name == "Mission3" ||
		     SceneManager.GetActiveScene().name == "Mission4" ||
		     SceneManager.GetActiveScene().name == "Mission5" ||
		     SceneManager.GetActiveScene().name == "Mission6")) {
			// Damage is 20 in Mission3 to Mission6 while M24_Gun exists, else 100; the integer
			// Random.Range calls give a force scale of 50 to 149 and a last argument of 0 or 1.
			RootObject.GetComponent<Status>().ApplyDamage(20, bullet.transform.forward * Random.Range(50, 150), Random.Range(0,2));
		} else {
			RootObject.GetComponent<Status>().ApplyDamage(100, bullet.transform.forward * Random.Range(50, 150), Random.Range(0,2));
		}
		AddAudio(hit.point);
		base.OnHit(hit, bullet);
	}
}
