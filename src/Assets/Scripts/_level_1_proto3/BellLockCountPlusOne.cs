using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class BellLockCountPlusOne : MonoBehaviour {
    private bool hasThisScriptAlreadyBeenUsed = false;

    public GameObject GameManager;

    // How close does the player have to be for input to be accepted?
	public float m_playerTouchRange = 1.0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

    private void OnMouseDown()
    {
		// Only do something if close to the player
        Debug.Log("This function actually works");

        // Each bell adds to the chest count at most once, and only while the player is in range.
        // Clicks out of range leave the bell usable.
        if (hasThisScriptAlreadyBeenUsed == false && GetComponent<PlayerRangeChecker>().isCloseToPlayer())
        {
            GameManager.GetComponent<ChestManager>().LockBreakCount();
            hasThisScriptAlreadyBeenUsed = true;

        }
    }
}
