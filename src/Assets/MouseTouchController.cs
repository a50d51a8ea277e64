/*
 * Tracks pointer clicks and drags on this object as a small state machine that the movement
 * scripts read. A press over the object starts a drag. The release records its end point and time,
 * counts a first click if the pointer is still over the object, and marks it a drag when it moved
 * farther than m_dragMinimumDistance. A second quick release over the object makes a double click.
 * While a click is counted a timer runs, and once it passes m_stateResetIntervalSeconds all state
 * clears; callers also call reset after acting on a gesture.
 */
using UnityEngine;

public class MouseTouchController : MonoBehaviour {

	//The double click member variables
	int m_clickCount = 0;
	/// <summary>
	/// m_clickCount is 0 when idle, 1 after the first release over the object, and 2 after a double
	/// click.
	/// </summary>
	public float m_doubleClickIntervalSeconds = 0.2f;
	private Vector3 m_firstClickPos = Vector3.zero;
	private Vector3 m_secondClickPos = Vector3.zero;
	public float m_maxDistanceBetweenClicks = 5.0f;
	float m_clickIntervalSeconds = 0.0f;
	public float m_stateResetIntervalSeconds = 0.5f;
	

	//The drag member variables
	bool m_isDragging = false;
	private Vector3 m_dragStartPos = Vector3.zero;
	private Vector3 m_dragEndPos = Vector3.zero;
	public float m_dragMinimumDistance = 0.2f;
	bool m_wasDragged = false;
    float m_dragStartTimeSeconds = 0.0f;
    float m_dragEndTimeSeconds = 0.0f;

    public float m_playerTouchBoxScale = 3.0f;

	private bool facingRight;
	private Rigidbody2D myRigidbody;
	private Animator myAnimator;
	private float movementSpeed;

	private float hSpeed;

	private float dragDist;

    // Use this for initialization
    void Start () {
		facingRight = true;
		myRigidbody = GetComponent<Rigidbody2D>();
		myAnimator = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
	
		if(m_clickCount == 1 || m_clickCount == 2){
			m_clickIntervalSeconds += Time.deltaTime;
		}
		bool isOverMe = isMouseOver();
		
		//first click
		if(Input.GetButtonDown("Fire1") && isOverMe && m_clickCount == 0){
			m_dragStartPos = mouseToWorld();
			// Stamped with Time.fixedTime; readers only use the difference between start and end.
			m_dragStartTimeSeconds = Time.fixedTime;
			m_isDragging = true;
		}
		
		
		if(Input.GetButtonUp("Fire1")){
			//first click
			if(m_clickCount == 0){
				if(isOverMe) {
					m_clickCount = m_clickCount + 1;
					m_clickIntervalSeconds = 0;
				}
				if(m_isDragging){	
					// The release may happen anywhere; if the pointer left the object, the click
					// count stays 0, the timer never runs, and only a caller's reset clears the
					// drag.
					m_firstClickPos = m_dragEndPos = mouseToWorld();
					m_dragEndTimeSeconds = Time.fixedTime;
					m_isDragging = false;
					
					Vector3 diff = (m_dragEndPos - m_dragStartPos);
					float dragDist = diff.magnitude;
					// With the default 0.2 threshold, a 0.15-unit move counts as a click and a
					// 0.3-unit move as a drag.
					m_wasDragged = dragDist > m_dragMinimumDistance; //if under some distance, then it's treated as a click
					hSpeed = 1.0f;
				}
			}
			else if(m_clickCount == 1 && 
						m_clickIntervalSeconds < m_doubleClickIntervalSeconds && 
						isOverMe && !m_wasDragged){
				
				// Only a non-drag first click can become a double click, and only within
				// m_doubleClickIntervalSeconds of the first release.
				m_clickCount = m_clickCount + 1;
				m_secondClickPos = mouseToWorld();
			}
		}
		
		// This clears a click nobody consumed, by default 0.5 s after the first release.
		if(m_clickIntervalSeconds > m_stateResetIntervalSeconds){
			
			reset();
		}
	}

	void HandleMovement(float horizontal)
	{
		myRigidbody.velocity = new Vector2(horizontal * movementSpeed, myRigidbody.velocity.y);
		myAnimator.SetFloat("hSpeed", Mathf.Abs(horizontal));

		if ((m_wasDragged = dragDist > m_dragMinimumDistance))
		{
			hSpeed = 1.0f;
		}
	}

	public void reset(){
		m_clickCount = 0;
		m_clickIntervalSeconds = 0.0f;
		m_firstClickPos = Vector3.zero;
		m_secondClickPos = Vector3.zero;
		
		m_isDragging = false;
		m_wasDragged = false;
		m_dragStartPos = Vector3.zero;
		m_dragEndPos = Vector3.zero;
        m_dragStartTimeSeconds = 0.0f;
        m_dragEndTimeSeconds = 0.0f;
	}
	
	public static Vector3 mouseToWorld(){
		Camera mycam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		Vector3 mouse_temp = mycam.ScreenToWorldPoint(Input.mousePosition);
        mouse_temp.z = 0;
        return mouse_temp;
	}
	
	public bool isMouseOver(){
		Vector2 mousepos = MouseTouchController.mouseToWorld();
        BoxCollider2D mycollider = gameObject.GetComponent<BoxCollider2D>();
        
		bool overMe = true;
		if(mycollider != null){
            
            Bounds bounds = mycollider.bounds;
            float scale = (gameObject.tag == "Player") ? m_playerTouchBoxScale : 1.0f;
            Vector3 center = bounds.center;
            // Scales the box about its centre; for a Player-tagged object the default 3.0 makes it
            // three times as wide and tall.
            bounds.max = center + scale * (bounds.max - center);
            bounds.min = center + scale * (bounds.min - center);
			
			overMe = bounds.Contains(mousepos);
		}
		else{
			overMe = false; //if no collider, we can't be touching it!
		}
		return overMe;
	}
	
	public bool wasDoubleClick(){
		// Both click tests wait out the double-click interval, so a single click reads true only
		// from 0.2 s until the 0.5 s reset, by default.
		return m_clickCount == 2 && m_clickIntervalSeconds > m_doubleClickIntervalSeconds;
	}
	
	public bool wasSingleClick(){
		return m_clickCount == 1 && m_clickIntervalSeconds > m_doubleClickIntervalSeconds;
	}
	
	public bool wasClickAndDrag(){
		return m_wasDragged;
	}
	
	public void getDragStartAndEndPositions(out Vector3 start, out Vector3 end){
		start = m_dragStartPos;
		end = m_dragEndPos;
	}
    public void getDragStartAndEndTimesInSeconds(out float startSeconds, out float endSeconds){
        startSeconds = m_dragStartTimeSeconds;
        endSeconds = m_dragEndTimeSeconds;
    }
	
	//returns the last click position
	public Vector3 getClickPos(){
		if(wasSingleClick()){
			return m_firstClickPos;
		}
		if(wasDoubleClick()){
			return m_secondClickPos;
		}
		// Vector3.zero also means no click, so a click at the world origin can't be told apart
		// from none.
		return Vector3.zero; //not clicked at all
	}
	
	public int getClickCount(){
		return m_clickCount;
	}
	
	public bool isFastClick(){
		// Unlike wasSingleClick, this is true right after the release, with no wait for the
		// double-click interval.
		return m_clickCount == 1 && !wasClickAndDrag();
	}
    public static bool isMouseOverAny()
    {
        MouseTouchController[] controllers = FindObjectsOfType<MouseTouchController>();
        foreach (MouseTouchController controller in controllers)
        {
            if (controller.isMouseOver())
            {
                return true;
            }
        }
        return false;
    }
    public bool isClickingAndDragging()
    {
        return m_isDragging;
    }
}
