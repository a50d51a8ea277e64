/*
 * Opens the door once on any first 2D collision, with no key check; a missing UI_Key is skipped,
 * and the sound plays after the swap.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockTheOtherDoor : MonoBehaviour {

	public GameObject OpenDoor;
	public GameObject ClosedDoor;
	bool firedOnce;
	Animator anim;
	void Start()
	{
		anim = OpenDoor.GetComponent<Animator> ();
	}


	void Update () 
	{

	}


	void OnCollisionEnter2D (Collision2D who)
	{ if (firedOnce == false)
		{
			firedOnce = true;
			GameObject HideKey = GameObject.Find ("UI_Key");		
			// GameObject.Find returns null when no active object has that name.
			if (HideKey != null)
				HideKey.SetActive (false);

			float openX = OpenDoor.transform.position.x;
			float openY = OpenDoor.transform.position.y;

			float closedX = ClosedDoor.transform.position.x;
			float closedY = ClosedDoor.transform.position.y;

			// Swaps x and y; z becomes zero for both.
			OpenDoor.transform.position = new Vector3 (closedX, closedY);
			ClosedDoor.transform.position = new Vector3 (openX, openY);

			anim.SetBool ("Open", true);

			gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
