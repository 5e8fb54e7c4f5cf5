/*
 * Turns this object each frame to face the object tagged Player.
 */
using UnityEngine;

public class HelliEnemyLookAt : MonoBehaviour
{
	void Start () 
	{
		
	}

    void Update()
    {
        transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);    //helicopter.
    }
}
