// Stand-in for an enemy's path mover (outside this code): Stop halts it.
using UnityEngine;

public class iMove : MonoBehaviour
{
	public void Stop ()
	{
		enabled = false;
	}
}
