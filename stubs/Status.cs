// Stand-in for the sniper kit's character health (the kit is outside this code). The force and
// part would drive the engine's ragdoll and animation; no physics is written, the push is logged.
using UnityEngine;

public class Status : MonoBehaviour
{
	public int hp = 100;

	/// <summary>
	/// At hp 0 or less the character is dead and no longer tagged, so nothing counts it as an enemy.
	/// </summary>
	public void ApplyDamage (int damage, Vector3 force, int part)
	{
		hp -= damage;
		print (gameObject.name + " hit for " + damage + ", pushed " + force.magnitude.ToString ("0") + ", hp " + hp);
		if (hp <= 0)
		{
			gameObject.tag = "Untagged";
		}
	}
}
