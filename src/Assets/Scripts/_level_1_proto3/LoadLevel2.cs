using UnityEngine;

public class LoadLevel2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	    void OnCollisionEnter2D (Collision2D who)
	{
		if (who.gameObject.tag == "Player")
		{	
			// Loads the scene by its exact name, which must be in the build settings.
			Application.LoadLevel("Proto2_House_Floor_2");
		}
	}
}
