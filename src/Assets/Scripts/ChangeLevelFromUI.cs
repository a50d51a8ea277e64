using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ChangeLevelFromUI : MonoBehaviour {
    public string LevelName;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Runs only for clicks on this object's collider. LevelName must match a scene in the build.
    /// </summary>
    private void OnMouseDown()
    {
        Application.LoadLevel (LevelName);
    }
}
