using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

//destroys the key upon collision with the player and tells the chest manager that it is unlocked,
//opening the way back downstairs

public class KeyDestroy : MonoBehaviour 
	{


		public GameObject TheChestManager;
		public GameObject KeyIcon;

	// Use this for initialization
	void Start () {
		

	}
	// Update is called once per frame
	void Update () {
		
	}

    //collision with player
	void OnCollisionEnter2D (Collision2D who)
	{
		if (who.gameObject.tag == "Player")
		{
            GameObject KeyAudio = GameObject.Find("KeySound");
            KeyAudio.GetComponent<AudioSource>().Play();
			// Unlocked removes the stair barrier and moves BackToFloor1. Destroy below waits for
			// the end of the frame, so KeyIcon is still enabled after it.
			TheChestManager.GetComponent<ChestManager> ().Unlocked ();
            Destroy(this.gameObject);
			KeyIcon.SetActive(true);
			

		}
	}
}
