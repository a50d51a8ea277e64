/*
 * Loads the scene whose name the caller passes, replacing the current scene.
 */
using UnityEngine.SceneManagement;

public class ChangeLevel : UnityEngine.MonoBehaviour
{
    public void LoadScene(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }
}
