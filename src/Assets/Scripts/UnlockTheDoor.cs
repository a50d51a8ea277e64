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
			firedOnce = true;
			GameObject HideKey = GameObject.Find ("UI_Key");		
			HideKey.SetActive (false);
			gameObject.GetComponent<AudioSource>().Play();
			float iX = OpenDoor.transform.position.x;
			float iY = OpenDoor.transform.position.y;

			float xX = ClosedDoor.transform.position.x;
			float xY = ClosedDoor.transform.position.y;

			OpenDoor.transform.position = new Vector3 (xX, xY);
			ClosedDoor.transform.position = new Vector3 (iX, iY);

			anim.SetBool ("Open", true);


		}
	}
}
