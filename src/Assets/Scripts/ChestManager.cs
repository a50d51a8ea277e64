/*
 * Counts broken locks and drives the chest animator from that count, which Update polls every
 * frame; at two locks it plays the opening sound and, 1.5 seconds later, moves the key into place.
 * Unlocked separately removes a barrier and moves an exit object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ChestManager : MonoBehaviour {
	public int lockBreakCount;
	bool fireOnce = false;
	bool fireOneTime = false;
	public GameObject Chest;
	Animator anim;
	// Use this for initialization
	void Start () {
		lockBreakCount = 0;
		anim = Chest.GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () {
		// Each flag makes its stage run only once, since the count stays the same across frames.
		if (lockBreakCount == 1 && fireOnce == false) {
			anim.SetBool ("oneLockOpen", true);
			fireOnce = true;
		}

		if (lockBreakCount == 2 && fireOneTime == false) {
			anim.SetBool ("oneLockOpen", false);
			anim.SetBool("bothLocksOpen", true);

		

			GameObject audioObject = GameObject.Find("ChestOpenSound");
			audioObject.GetComponent<AudioSource> ().Play();
			// Started by name so that the key moves only after the delay.
			StartCoroutine ("KeyWait");

			fireOneTime = true;
		}
	}

	public void LockBreakCount()
	{
		lockBreakCount = lockBreakCount + 1;
	}
    public void Unlocked()
    {
        GameObject StairbarrierObject = GameObject.Find("StairBarrier");
        Destroy(StairbarrierObject);

        GameObject BackToFloor1Object = GameObject.Find("BackToFloor1");
        BackToFloor1Object.transform.position = new Vector3(5.5f,3.3f,0);

		Debug.Log("You can go back downstairs now");
    }

	//Coroutine
	IEnumerator KeyWait()
	{
		yield return new WaitForSeconds(1.5f);
		GameObject theKey = GameObject.Find ("Key");
		theKey.transform.position = new Vector3 (-4.8f, 3.2f, 0);
	}


}
