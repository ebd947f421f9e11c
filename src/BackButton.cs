/*
 * Sends the player to the "mainmenu" scene from a UI button or the Escape key, which the Android
 * back button triggers.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class BackButton : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("mainmenu");
        }
	}

    public void MainMenu()
    {
        SceneManager.LoadScene("mainmenu");
    }

}
