using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

//Script for destroying the key on collision with player, enabling the icon and triggering the lock so it can be open


public class DestroyOnPlayerTrigger_Key : MonoBehaviour {
    //Components

    public GameObject KeyIcon;
    public GameObject OpenDoor;
    public GameObject ClosedDoor;
    bool firedOnce = false;

	
    // Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}
    //Triggered when the key is collided with the player, grabbing the key
	void OnCollisionEnter2D (Collision2D who)
	{
		// firedOnce stays false here. Repeat pickups are prevented only by the key being destroyed
		// below.
		if (who.gameObject.tag == "Player" && firedOnce == false)
		{

            GameObject KeyAudio = GameObject.Find ("KeySound");
            KeyAudio.GetComponent<AudioSource> ().Play ();
			//activates Keyicon, which is by the inventory bar
			KeyIcon.SetActive (true);

			// Found by object name, and it must carry an UnlockTheDoor component.
			GameObject theClosedDoor = GameObject.Find("ClosedDoor");

			//sets the ClosedDoors bool to open, allowing the door to be Tapped and open

			 
			theClosedDoor.GetComponent<UnlockTheDoor>().isKeyActive = true;

			//makes the text disappear
			

			GameObject alertMessage = GameObject.Find("Text");
			// Once inactive, the object named Text is no longer returned by GameObject.Find.
			alertMessage.SetActive(false);
			//after Key has done its job, it destroys itself
            
			

            this.gameObject.SetActive(false);
            // Destroy takes effect at the end of the frame, and the SetActive above hides the key
            // immediately.
            Destroy(this.gameObject);

            

		}
	}
}
