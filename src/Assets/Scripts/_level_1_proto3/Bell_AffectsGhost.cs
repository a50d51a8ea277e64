using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

// This script is about how the bell affects the ghost.
// Basically, starts as an ordinary bell, when tapped, the ghost gets scared.
// After tap and a cooldown, the state will revert back to an ordinary bell.

public class Bell_AffectsGhost : MonoBehaviour {
    // Public game objects
    public GameObject Ghost;
    // Private variables
    private bool coolDown = false;
    /// <summary>
    /// Stops a second Waiter from starting. It is set and cleared together with coolDown.
    /// </summary>
    private bool WaiterAlreadyActive = false;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    private void OnMouseDown()
    {
        // Only do something if close to the player
        if (coolDown == false && GetComponent<PlayerRangeChecker>().isCloseToPlayer())
        {
            // Ghost must carry a Chaser component. Each accepted tap scares it once.
            Ghost.GetComponent<Chaser>().suddenlyImScared();
            Debug.Log("cool down active");

            // Only allow one instance of the Waiter to be called - it only needs to be called at most once, and it'll invoke events, safety is a thing.
            if (!WaiterAlreadyActive)
            {
                // The string form of StartCoroutine, which also allows StopCoroutine("Waiter") by
                // name.
                StartCoroutine("Waiter");
                WaiterAlreadyActive = true;
            }

            coolDown = true;

        }
    }

    // Cool down for bell function

    // This is a coroutine that just waits for a few seconds, toggles a variable, and then exits.
    // The bool is used by OnMouseDown within this instance of the script - since this is a coroutine,
    // the return value will be nonblocking (there's no real threads, though. it's all on the same thread).
    IEnumerator Waiter()
    {
        // After 3 seconds both flags clear, so the bell accepts the next tap made in range.
        yield return new WaitForSeconds(3);
        coolDown = false;
		WaiterAlreadyActive = false;
        Debug.Log("cool down back to false");
    }
}
