/*
 * Level selection screen that loads a scene for each button and shows the Games object only when
 * the saved UI type is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionMenu : MonoBehaviour
{
    public GameObject Games;
	void Awake ()
	{
        
    }

	void Start ()
	{
        // UITpyeAppear reads 1 when it has never been set, so Games is shown by default.
        if (GlobalValue.UITpyeAppear == 1)
        {
            Games.SetActive(true);
        }
        else {
            Games.SetActive(false);
        }
	}
		
	void Update ()
	{
		
		if (Input.GetKeyDown (KeyCode.Escape))
        {
				
			// Escape loads Menu_City, a different scene from the Menu_WaterMelon that BackButton
			// loads.
			SceneManager.LoadScene ("Menu_City");
		}

    }

	public void Level1()
    {
	
        // Resets time in case the previous scene left it frozen at 0.
        Time.timeScale = 1;
        SceneManager.LoadScene("Level1");
	
    }

    public void Level2()
    {
	
        Time.timeScale = 1;
        SceneManager.LoadScene("Level2");
    }


    public void Level3()
    {
	
        Time.timeScale = 1;
        SceneManager.LoadScene("Level3");
    }

    public void Level4()
    {
	
        Time.timeScale = 1;
        SceneManager.LoadScene("Level4");
    }

    public void Level5()
    {
	
        Time.timeScale = 1;
        SceneManager.LoadScene("Level5");
    }

    public void BackButton()
    {
		SceneManager.LoadScene ("Menu_WaterMelon");
    }

    public void NextButton()
    {
        SceneManager.LoadScene ("SelectionScene");
    }

    public void OpenGames()
    {
        SceneManager.LoadScene("Intro");
    }
}
