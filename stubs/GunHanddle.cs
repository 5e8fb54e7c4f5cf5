// Stand-in for the player's gun handling (outside this code): only the flag that it sets when the
// player shoots; here the host sets it.
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
	public static bool fire;
}
