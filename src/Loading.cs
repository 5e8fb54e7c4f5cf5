using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		Camera.main.GetComponent<Service>().CallUIType();
		// The method is looked up by name, so renaming LoadScene silently breaks this three-second
		// delay.
		Invoke("LoadScene", 3f);
	}
	
	// Update is called once per frame
	void Update()
	{

	}

	 void LoadScene()
	{
		SceneManager.LoadScene ("Menu_WaterMelon");
	}
}
