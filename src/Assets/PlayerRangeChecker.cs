/*
 * Reports whether the Player-tagged object lies strictly within m_playerTouchRange of this object,
 * comparing squared distances, so a distance of exactly the range counts as out of reach.
 */
using UnityEngine;

public class PlayerRangeChecker : MonoBehaviour {

	public float m_playerTouchRange = 1.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public bool isCloseToPlayer()
	{
		GameObject player = GameObject.FindWithTag("Player");
		Vector3 distanceBetweenMeAndPlayer = player.transform.position - transform.position;
		
        float distSq = distanceBetweenMeAndPlayer.sqrMagnitude;
		
		bool isReachable = distSq < m_playerTouchRange * m_playerTouchRange;
        return isReachable;
	}
}
