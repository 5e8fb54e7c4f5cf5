// Stand-in for the sniper kit's bullet classes (the kit is outside this code): a bullet, and the
// base of the parts that a bullet can hit.
using UnityEngine;

public class AS_Bullet : MonoBehaviour
{
}

public class AS_BulletHiter : MonoBehaviour
{
	/// <summary>
	/// The character that this hit part belongs to.
	/// </summary>
	public GameObject RootObject;

	/// <summary>
	/// The hit ends the bullet.
	/// </summary>
	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		Destroy (bullet.gameObject);
	}

	/// <summary>
	/// Plays this part's hit sound, where it has one.
	/// </summary>
	public void AddAudio (Vector3 point)
	{
		AudioSource sound = GetComponent<AudioSource> ();
		if (sound)
		{
			sound.Play ();
		}
	}
}
