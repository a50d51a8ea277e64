/*
 * Pauses the game by setting Time.timeScale to 0 when this object is clicked, and restores it to 1
 * on the next toggle. The paused flag drives the rest: Update mutes or unmutes the AudioSources on
 * Audio1 and Audio2, and OnGUI shows or hides every object collected under the pauseTag tag.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	
	public GameObject pauseScreen;

    public GameObject[] pauseCollection;

    public GameObject Audio1;
    public GameObject Audio2;

	public bool paused;
	// Use this for initialization
	void Start () {
        // Collected while the objects are still active, since FindGameObjectsWithTag finds only
        // active ones; later toggles reuse this array.
        pauseCollection = GameObject.FindGameObjectsWithTag("pauseTag");


        for (int i = 0; i < pauseCollection.Length; i++)
        {
            pauseCollection[i].gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (paused)
        {
            Audio1.GetComponent<AudioSource>().mute = true;
            Audio2.GetComponent<AudioSource>().mute = true;
        }
        if (!paused)
        {
            Audio1.GetComponent<AudioSource>().mute = false;
            Audio2.GetComponent<AudioSource>().mute = false;
        }
	}

    void OnMouseDown()
    {
        paused = togglePause();
    }

    void OnGUI()
    {
        if (paused)
        {
            for (int i = 0; i < pauseCollection.Length; i++)
            {
                pauseCollection[i].gameObject.SetActive(true);
            }
        }
        if (!paused)
        {
            for (int i = 0; i < pauseCollection.Length; i++)
            {
                pauseCollection[i].gameObject.SetActive(false);
            }
        }
    }
		
	public bool togglePause()
	{
		// Decides from the time scale rather than the paused field, so any running scale pauses
		// and unpausing always restores 1.0; the return value is the new paused state.
		if (Time.timeScale == 0.0f)
		{
			Debug.Log("Unpaused!");
			paused = false;
			Time.timeScale = 1.0f; //unpause the game
			return false;
		}
		else
		{
			Debug.Log("paused!");
            paused = true;
			//show the pause screen
			Time.timeScale = 0.0f; //pause the game
			return true;
		}
	}
}
