/*
 * Opens a door once: on the first 2D collision while isKeyActive is true, it hides UI_Key, plays a
 * sound, swaps the two door objects' positions and starts the open animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockTheDoor : MonoBehaviour {

	public bool isKeyActive;
	bool firedOnce;
	public GameObject OpenDoor;
	public GameObject ClosedDoor;
	Animator anim;
	void Start()
	{
		anim = OpenDoor.GetComponent<Animator> ();
	}


	void Update () 
	{
		
	}


	void OnCollisionEnter2D (Collision2D who)
	{ if (isKeyActive == true && firedOnce == false)
		{
			// Set first so any later collision does nothing.
			firedOnce = true;
			GameObject HideKey = GameObject.Find ("UI_Key");		
			HideKey.SetActive (false);
			gameObject.GetComponent<AudioSource>().Play();
			float openX = OpenDoor.transform.position.x;
			float openY = OpenDoor.transform.position.y;

			float closedX = ClosedDoor.transform.position.x;
			float closedY = ClosedDoor.transform.position.y;

			// The two-argument Vector3 sets z to zero.
			OpenDoor.transform.position = new Vector3 (closedX, closedY);
			ClosedDoor.transform.position = new Vector3 (openX, openY);

			anim.SetBool ("Open", true);


		}
	}
}
