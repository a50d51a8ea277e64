/*
 * Moves this object from pointer input by sliding it between grid-snapped points over time. Each
 * frame, Update first records the position and gates input by distance to the Player-tagged
 * object. It then advances any active slide through stepSlide and turns the MouseTouchController
 * state into a new slide: a drag gives a fixed-length step in the drag direction, a quick click
 * stops a slide, and a press that lands on no MouseTouchController object slides toward the
 * pointer along one axis. The controller is reset after each use, so one gesture acts once.
 * Finally, updateVelocity derives speed from this frame's displacement and feeds it to the
 * Animator.
 */
using UnityEngine;

public class MainCharacterMovement : MonoBehaviour {

    /// <summary>
    /// Position at the start of the current Update; updateVelocity compares against it to get this
    /// frame's displacement.
    /// </summary>
    private Vector3 m_lastpos = Vector3.zero;
	
	/// <summary>
	/// Length of one drag step in world units; updateDynamicSlide may overwrite it, and the new
	/// value persists for later drags.
	/// </summary>
	public float m_tilestep = 0.5f;
	
	public bool m_isTileStepAffectedByDragPosition = false;
	
	public bool m_isUnbounded = false;
	public Bounds m_dragBounds;
	
	public bool m_isConstrainedTo1D = false;
	
	bool m_isMoving = false;
	
	float m_slidingElapsedTimeSeconds = 0.0f;
	float m_slidingDurationSeconds = 1.0f;
	public float m_slidingSpeedUnitsPerSecond = 1.0f;
	
	Vector3 m_slideStartPos;
	Vector3 m_slideEndPos;
	
	public bool m_isAffectedByDragSpeed = false;
	
	public bool m_canTeleport = false;
	public bool m_canMoveTo = true;
	
	private Vector3 m_vel = Vector3.zero;
	
	MouseTouchController m_mouseTouchController;

	public bool m_needsToBeCloseToPlayer = false;
	public float m_reachableDistance = 1.0f;

	public Color m_movingColor = Color.blue;
	public Color m_unreachableColor = Color.red;
	public Color m_reachableColor = Color.green;
	private bool m_isFacingRight;
	private Rigidbody2D m_myRigidbody;
	private Animator m_myAnimator;
	private float m_movementSpeed;
    // Use this for initialization
    void Start () {
		m_mouseTouchController = gameObject.GetComponent<MouseTouchController>();
		m_isFacingRight = true;
		m_myRigidbody = GetComponent<Rigidbody2D>();
		m_myAnimator = GetComponent<Animator>();
        m_lastpos = transform.position;
    }
	
	/// <summary>
	/// Turns a raw drag into a step of length m_tilestep. Free mode keeps the direction: (3, 4)
	/// normalizes to (0.6, 0.8), giving (0.3, 0.4) at the default step. 1D mode keeps only the
	/// longer axis as a unit sign: (3, -1) becomes (0.5, 0), and equal components pick y.
	/// </summary>
	Vector2 constrainDragOffset(Vector2 offset){
		Vector2 newoffset = offset;
		if(!m_isConstrainedTo1D){
			newoffset.Normalize();
		}
		else{
			if(Mathf.Abs(newoffset.x) > Mathf.Abs(newoffset.y)){
				newoffset.y = 0;
				newoffset.x = newoffset.x < 0 ? -1 : newoffset.x > 0 ? 1 : 0;
			}
			else{
				newoffset.x = 0;
				newoffset.y = newoffset.y < 0 ? -1 : newoffset.y > 0 ? 1 : 0;
			}
		}
		newoffset *= m_tilestep;
		
		return newoffset;
	}
	
	// Update is called once per frame
	void Update () {
		
        m_lastpos = transform.position;
		SpriteRenderer myRenderer = gameObject.GetComponent<SpriteRenderer>();

		// Starts as unreachable, is raised to reachable only after the range gate passes, and to
		// moving while a slide runs.
		myRenderer.color = m_unreachableColor;
		
        // A slide already under way may finish even if the player walks away; otherwise the
        // pending gesture is discarded so it isn't acted on later.
        if (m_needsToBeCloseToPlayer && !m_isMoving && !isPlayerCloseEnoughToMe())
        {
            m_mouseTouchController.reset();
            return;
        }

		myRenderer.color = m_reachableColor;
		
		
		if(m_isMoving){
			myRenderer.color = m_movingColor;
			stepSlide();
		}
		
		// The branches are exclusive and ordered: a completed drag wins over a quick click, which
		// only stops a running slide, and a bare press away from every controller object moves
		// toward the pointer.
		if(m_mouseTouchController.wasClickAndDrag()){
			Vector3 startpos;
			Vector3 endpos;
			m_mouseTouchController.getDragStartAndEndPositions(out startpos, out endpos);
			
			// Must run before constrainDragOffset, which reads the m_tilestep set here, and before
			// startSlide, which keeps the duration set here.
			updateDynamicSlide();
			
			Vector2 offset = constrainDragOffset(endpos - startpos);
			
			startSlide(offset);
			
			// The reset comes after startSlide because startSlide still reads wasClickAndDrag to
			// decide whether to keep the drag's duration.
			m_mouseTouchController.reset();
		}
		else if(m_mouseTouchController.isFastClick() && m_isMoving){
			stopSlide();
			m_mouseTouchController.reset();
		}
		else if(Input.GetButtonDown("Fire1") && !MouseTouchController.isMouseOverAny()){
			moveTo(MouseTouchController.mouseToWorld());
			m_mouseTouchController.reset();
		}
		
		updateVelocity();
	}
	
	void HandleMovement(float horizontal)
	{
		m_myRigidbody.velocity = new Vector2(horizontal * m_movementSpeed, m_myRigidbody.velocity.y);
		m_myAnimator.SetFloat("hSpeed", Mathf.Abs(horizontal));
	}
	
    bool isPlayerCloseEnoughToMe()
    {
        GameObject player = GameObject.FindWithTag("Player");
		Vector3 distanceBetweenMeAndPlayer = player.transform.position - transform.position;
		
        // Squared lengths avoid a square root; with m_reachableDistance 1.0, an offset of (0.6,
        // 0.8) gives 1.0 and still counts as reachable.
        float distSq = distanceBetweenMeAndPlayer.sqrMagnitude;
		float reachableDistSq = m_reachableDistance * m_reachableDistance;
		
		bool isReachable = distSq <= reachableDistSq;
        return isReachable;
    }
	
	//checks that the move position is inside the bounds, then sets position
	void setPositionInBounds(Vector3 newPosition){
		// A point outside m_dragBounds is skipped, not clamped, so the object stays put that frame
		// while the slide clock keeps running.
		if(m_dragBounds.Contains(newPosition) || m_isUnbounded){
			transform.position = newPosition;
		}
	}
	
	void stepSlide(){
		// Clamping to the duration puts the last frame exactly on the end point and makes the end
		// test below fire.
		m_slidingElapsedTimeSeconds = Mathf.Clamp(m_slidingElapsedTimeSeconds + Time.deltaTime, 0, m_slidingDurationSeconds);
		
		Vector3 pos = calcCurrentSlidePosition();
		
		
		setPositionInBounds(pos);
		// Checked after the move, so an overlap found here stops the slide with the object left
		// where the overlap happened.
		quitSlidingOnCollision();
		
		//if we've reached our destination, then we are no longer moving
		if(m_slidingElapsedTimeSeconds >= m_slidingDurationSeconds){
			stopSlide();
		}
	}
	
	
	void startSlide(Vector2 offset){
        GetComponent<AudioSource>().Play();
		m_isMoving = true;
		m_slidingElapsedTimeSeconds = 0.0f;
		m_slideStartPos = transform.position;
		Vector3 newpos = new Vector3(offset.x, offset.y, 0);
		
		//We need to snap the target destination to our grid
		m_slideEndPos = transform.position + newpos;
		// Floor snaps down, not to the nearest line: with a grid size of 0.5, x = 1.3 gives
		// floor(2.6) = 2, so 1.0, and x = -0.2 gives -0.5.
		m_slideEndPos.x = (Mathf.Floor(m_slideEndPos.x * (1.0f/(ConstantsManager.instance.gridSize)))) 
								* ConstantsManager.instance.gridSize;
		m_slideEndPos.y = (Mathf.Floor(m_slideEndPos.y * (1.0f/ConstantsManager.instance.gridSize))) 
								* ConstantsManager.instance.gridSize;
		
		if(m_isAffectedByDragSpeed && m_mouseTouchController.wasClickAndDrag()){
			//keep the drag's own duration, set in updateDynamicSlide
		}
		else if(m_slidingSpeedUnitsPerSecond != 0.0f){
			// Duration is distance over speed: a 1.5-unit slide at 2 units per second lasts 0.75
			// s.
			m_slidingDurationSeconds = (m_slideEndPos - m_slideStartPos).magnitude / m_slidingSpeedUnitsPerSecond;
		}
		else{ //too small, just move it
			// Zero speed means one second per unit; a zero-length slide gets zero duration and
			// ends on its first step.
			m_slidingDurationSeconds = (m_slideEndPos - m_slideStartPos).magnitude;
		}
		
		//we moved, so add to the count
		if(GameMaster.instance.stats != null){
			// Every started slide counts as a move, even one snapped to zero length.
			GameMaster.instance.stats.amtMoves++;
		}
	}
	
	Vector3 calcCurrentSlidePosition(){
		// A zero duration jumps straight to the end instead of dividing by zero; otherwise
		// progress is linear, so 0.25 s into a 1 s slide is a quarter of the way.
		float slidePos = m_slidingDurationSeconds > 0.0f
			? Mathf.Clamp(m_slidingElapsedTimeSeconds / m_slidingDurationSeconds, 0.0f, 1.0f)
			: 1.0f;
		Vector3 pos = m_slideStartPos * (1.0f - slidePos) + m_slideEndPos * slidePos;
		return pos;
	}
	
	void stopSlide(){
		m_isMoving = false;
        GetComponent<AudioSource>().Stop();
    }

	public void OnCollision2DEnter(Collision2D col){
		stopSlide();
	}
	public void quitSlidingOnCollision(){
		
		// Tests this object's box against every other BoxCollider2D in the scene; any overlap
		// stops the slide.
		Object[] objects = FindObjectsOfType(typeof(BoxCollider2D));
		BoxCollider2D me = (BoxCollider2D)this.gameObject.GetComponent("BoxCollider2D");
		foreach(Object o in objects){
			BoxCollider2D them = (BoxCollider2D)o;
			if(me != them){
				if( me.bounds.Intersects(them.bounds)){
					stopSlide();
					pushMeAwayFrom(them.bounds);
				}
			}
		}
	}
	
	void pushMeAwayFrom(Bounds bounds){
	}
	
	void updateDynamicSlide(){
		
		float dragStartTimeSeconds, dragEndTimeSeconds;
		m_mouseTouchController.getDragStartAndEndTimesInSeconds(out dragStartTimeSeconds, 
                                                                out dragEndTimeSeconds);
		// When the drag's end is not after its start, the previous duration stays; a drag held 0.3
		// s makes the slide last 0.3 s.
		if(m_isAffectedByDragSpeed && dragEndTimeSeconds > dragStartTimeSeconds){
			m_slidingDurationSeconds = dragEndTimeSeconds - dragStartTimeSeconds;
		}
		
		Vector3 dragStartPos, dragEndPos;
		m_mouseTouchController.getDragStartAndEndPositions(out dragStartPos, out dragEndPos);
		
		// The larger drag axis becomes the step: a drag of (1.2, -0.4) sets m_tilestep to 1.2.
		if(m_isTileStepAffectedByDragPosition && m_slidingDurationSeconds > 0.0f){
			Vector3 dif = (dragEndPos - dragStartPos);
			m_tilestep = Mathf.Max(Mathf.Abs(dif.x), Mathf.Abs(dif.y));
		}
	}
	
	/// <summary>
	/// Does nothing unless m_canMoveTo is set. Teleporting sets the position directly; otherwise
	/// only the longer axis is kept, so (3, 1) becomes (3, 0) with ties going to y, and startSlide
	/// then grid-snaps it.
	/// </summary>
	public void moveTo(Vector3 newpos){
		if(m_canMoveTo){
			if(m_canTeleport){
				stopSlide();
				transform.position = newpos;
			}
			else{
				//go to the new position along one axis only at a time, the axis which is longest
				stopSlide();
				
				Vector3 diff = newpos - transform.position;
				if(Mathf.Abs(diff.x) > Mathf.Abs(diff.y)){
					diff = Vector3.Dot(diff, Vector3.right) * Vector3.right;
				}
				else{
					diff = Vector3.Dot(diff, Vector3.up) * Vector3.up;
				}
				startSlide(diff);
			}
		}
	}
	
	void updateVelocity(){
		// A move of 0.05 units over a 0.02 s frame gives 2.5 units per second.
		m_vel = ((transform.position - m_lastpos) / Time.deltaTime);
		m_movementSpeed = m_vel.magnitude;
		float horizontal = m_vel.x;
        float vertical = m_vel.y;
		
		m_isFacingRight = m_vel.x >= 0;
		m_myAnimator.SetFloat("hSpeed", horizontal);
        m_myAnimator.SetFloat("vSpeed", vertical);
	}

	public bool isMovingToDestination(){
		return m_isMoving;
	}
	/// <summary>
	/// Holds the last slide's end even after the slide stops, so callers check
	/// isMovingToDestination first.
	/// </summary>
	public Vector3 getDestinationPosition(){
		return m_slideEndPos;
	}
    public bool isUserDraggingFinger()
    {
        return m_mouseTouchController.isClickingAndDragging();
    }
}
