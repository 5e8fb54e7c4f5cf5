using UnityEngine;

/// <summary>
/// The player's gun, as far as this code uses it: turning down more bullets fails the mission,
/// which GameOver then shows.
/// </summary>
public class Gun : MonoBehaviour
{
	public static bool MissionFailed;
	public static Gun instance;

	void Awake ()
	{
		instance = this;
	}

	public void BackBullet ()
	{
		MissionFailed = true;
	}
}
