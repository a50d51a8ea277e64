/*
 * Places this marker at the main character's slide destination while a slide runs, parks it at
 * m_offScreenPosition otherwise, and makes it pulse in size.
 */
using UnityEngine;

public class PlayerDestination : MonoBehaviour {

	private GameObject m_player;
	private MainCharacterMovement m_mainCharMovement;
	
	public float m_debugData;
	
	public Vector3 m_offScreenPosition = new Vector3(-1000, -1000, -1000);
	
	private Vector3 m_destPos;

    // Use this for initialization
    void Start () {
		m_player = GameObject.FindWithTag("Player");
		m_mainCharMovement = m_player.GetComponent<MainCharacterMovement>();
    }

    // Update is called once per frame
    void Update () {
		
		if(m_mainCharMovement.isMovingToDestination()){
			m_destPos = m_mainCharMovement.getDestinationPosition();
		}
		else{
			m_destPos = m_offScreenPosition;
		}
		// This fixed depth is applied to the off-screen position too.
		m_destPos.z = 0.1f;
		transform.position = m_destPos;
		
        pulsateCursor();
    }
	
	void pulsateCursor()
	{
		float pulsateSpeed = 10.0f;
		float baseSize = 0.7f;
		float peakSize = 1.0f;
		
		// minMax swings from 0 to 1 about every 0.63 s at speed 10, and the scale follows from 0.7
		// to 1.0; when the sine is 0, the scale is 0.85.
		float minMax = 0.5f * (1.0f + Mathf.Sin(pulsateSpeed * Time.fixedTime));
		float scale = baseSize + (peakSize - baseSize) * minMax;
        m_debugData = minMax;
		
		transform.localScale = new Vector3(scale, scale, scale);
	}
}
