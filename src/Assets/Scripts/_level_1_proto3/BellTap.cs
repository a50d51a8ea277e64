using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class BellTap : MonoBehaviour {
    // the game object this trigger object has reference to. it will affect the object if certain conditions apply
    public GameObject m_bellTriggersThisObject;
    /// <summary>
    /// The cooldown restarts from this value after a tap. The time left keeps falling below zero
    /// between taps, and that still counts as ready.
    /// </summary>
    public float m_cooldownIntervalSeconds = 3.0f;
    // as long as this is greater than zero, it'll be prevented from being triggered again
    public float m_cooldownSecondsLeft; 
    // the maximum distance the player can be from the bell object to trigger it
    public float m_playerTouchRange = 1.0f; 
    // color when player can actually interact with it
    public Color m_withinRangeHighlightColor = Color.green; 
    // if true, the player can actually tap. required to make a soft check
    private bool m_isWithinRangeOfPlayer; 
    // reference back to mouse controller
    private MouseTouchController m_mouse;

    // for now the bell can only be played once
    public bool m_hasPlayedOnce; 

	// Use this for initialization
	void Start () {
        // cache mouse reference
        m_mouse = GetComponent<MouseTouchController>();
	}
	
	// Update is called once per frame
	void Update () {
        // countdown
        m_cooldownSecondsLeft -= Time.deltaTime;

        // query if player is nearby or not
        m_isWithinRangeOfPlayer = GetComponent<PlayerRangeChecker>().isCloseToPlayer();

        // visual feedback - if nearby, highlight color
        gameObject.GetComponent<SpriteRenderer>().color = m_isWithinRangeOfPlayer ? m_withinRangeHighlightColor : Color.white;

		// if mouse was clicked correctly, executed whatever code should get called
        if (m_mouse.isFastClick() && m_mouse.isMouseOver())
        {
            // Needs a fast click with the pointer over the bell. Range, cooldown and the once flag
            // are checked inside onBellTap.
            onBellTap();
        }
	}

    /// <summary>
    /// Does nothing during cooldown, out of range, or after the first tap that succeeds.
    /// m_hasPlayedOnce is never cleared in this class, so only one tap succeeds unless it is reset
    /// from outside.
    /// </summary>
    void onBellTap()
    {
        Debug.Log("Bell is being tapped");
        // if certain conditions aren't satisfied, just don't do anything
        if (m_cooldownSecondsLeft > 0 || !m_isWithinRangeOfPlayer || m_hasPlayedOnce)
        {
            return;
        }
        
        // play bell sound
        GetComponent<AudioSource>().Play();

        // play bell sound again
        gameObject.GetComponent<AudioSource>().Play();

        // trigger the affected object
        Debug.Log("changing bool to true");
        // The target must carry a BellAffectsThis component, which destroys that object on its
        // next Update.
        m_bellTriggersThisObject.GetComponent<BellAffectsThis>().affectedBool = true;

        m_cooldownSecondsLeft = m_cooldownIntervalSeconds;

        // we're done here
        m_hasPlayedOnce = true;
    }
}
