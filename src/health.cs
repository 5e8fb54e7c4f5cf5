/*
 * Tracks a health value, fills HealthBar with the ratio of current to maximum health, and logs the
 * outcome of each hit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class health : MonoBehaviour
{
	health MyInstance;
	public static bool Time_Delay = true;
	public float currentHealth;
	public GameObject[] Enemy;
	public Image HealthBar;
	health PlayerHealth;
	public float maxHealth = 100f;
	void Awake ()
	{

	}
	void Start ()
	{
		Enemy = GameObject.FindGameObjectsWithTag ("Enemy");
	}

	void CalculateHealth()
	{

		// For example, currentHealth 25 with maxHealth 100 gives a fill of 0.25.
		HealthBar.fillAmount = currentHealth / maxHealth;

	}

	void Update ()
	{
		// Refreshed every frame so TakeDamage sees the current number of enemies.
		Enemy = GameObject.FindGameObjectsWithTag ("Enemy");
		CalculateHealth();
	}

	public void TakeDamage (float amount)
	{
		currentHealth -= amount;
		// While enemies remain, health is clamped to 0 once it drops to or below 0.
		if (Enemy.Length != 0 && currentHealth <= 0) 
		{
			currentHealth = 0;
			Debug.Log("Level Failed!");
		}
		// With no enemies left, any hit that leaves health non-zero logs a win.
		if(Enemy.Length == 0 && currentHealth != 0)
		{
			print ("You Won!");
		}
	}

	void LateUpdate ()
	{
		
	}
}
