/*
 * Button handlers for the pause screen: continuing toggles the PauseMenu on the object named
 * PauseButton(Gear), and quitting asks the application to exit.
 */
using UnityEngine;

public class PauseManager_v2 : MonoBehaviour {

    public void ExitPause()
    {
        Debug.Log("Continue button pressed");
        GameObject PauseButton = GameObject.Find("PauseButton(Gear)");
        PauseButton.GetComponent<PauseMenu>().togglePause();
    }

    public void QuitGame()
    {
        Debug.Log("Quit button pressed");
        Application.Quit();
    }
}
