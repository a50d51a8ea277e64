using UnityEngine;

// Script for drawing the line renderer when walking. Show player the destination point.

public class DrawLineToTarget : MonoBehaviour
{
    private LineRenderer m_lineRenderer;

    private MainCharacterMovement m_mainCharMovement;

    private PlayerDestination m_playerDestination;

    private GameObject m_target;

    private Vector3 m_startPos;

    private Vector3 m_endPos;

    // Use this for initialization
    void Start()
    {
        //get references
        m_mainCharMovement = gameObject.GetComponent<MainCharacterMovement>();

        // Needs an object tagged Target with a PlayerDestination component, or the next line
        // fails.
        m_target = GameObject.FindWithTag("Target");

        m_playerDestination = m_target.GetComponent<PlayerDestination>();

        //get line renderer and initialize it
        m_lineRenderer = gameObject.GetComponent<LineRenderer>();

        // Two vertices: the player position and the target position.
        m_lineRenderer.SetVertexCount(2);

        // The line tapers from 0.2 wide at the player to 0.05 at the target.
        m_lineRenderer.SetWidth(0.2f, 0.05f);

        //toggle it off at the start
        m_lineRenderer.enabled = false;
    }
  
    // Update is called once per frame
    void Update ()
    {
        // if player is currently moving...
        if (m_mainCharMovement.isMovingToDestination())
        {
            //get the end and start positions
            m_startPos = gameObject.transform.position;

            m_endPos = m_target.transform.position;

            //show the line
            m_lineRenderer.enabled = true;

            //if target position(the destination) is the same as the start's position,
            //meaning that it has reached its final destination, toggle off the line renderer
            if ((m_endPos.x == m_playerDestination.m_offScreenPosition.x) &&
                (m_endPos.y == m_playerDestination.m_offScreenPosition.y))
            {
                // A target at its off-screen position means no destination is set, so the line is
                // hidden. Only x and y are compared.
                m_lineRenderer.enabled = false;
            }

            //put them into a vector3 array and insert back into the line renderer
            Vector3[] positions = new Vector3[2]
            {
                m_startPos, m_endPos
            };

            // Positions are written even while the line is hidden, so it is current when it is
            // shown again.
            m_lineRenderer.SetPositions(positions);
        }
        else
        {
            //if player isn't moving, don't draw the line
            m_lineRenderer.enabled = false;
        }
    }
}
