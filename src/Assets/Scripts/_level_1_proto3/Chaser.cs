using UnityEngine;

// The ghost chases the player.
// When a bell scares it, it runs away from the player for a while, then chases again.

public class Chaser : MonoBehaviour {
	// how fast the ghost moves
	public float m_speedUnitsPerSecond = 1.0f;
	// how long a scare lasts, as long as the bell's cooldown
	public float m_scaredDurationSeconds = 3.0f;
	// as long as this is greater than zero, the ghost runs away
	private float m_scaredSecondsLeft;

	// Update is called once per frame
	void Update () {
		// Goes on falling below zero once a scare ends; only its sign is read.
		m_scaredSecondsLeft -= Time.deltaTime;

		// the ghost moves in 2-D, so it keeps its own z
		GameObject player = GameObject.FindWithTag("Player");
		Vector2 towardPlayer = player.transform.position - transform.position;
		// Normalizing keeps the speed the same at any distance; on the player's own spot the
		// direction is zero and the ghost stays.
		towardPlayer.Normalize();

		float step = m_speedUnitsPerSecond * Time.deltaTime;
		if (m_scaredSecondsLeft > 0)
		{
			// Scared, it moves at the same speed, but away from the player.
			step = -step;
		}
		transform.position = transform.position + (Vector3)(towardPlayer * step);
	}

	public void suddenlyImScared()
	{
		// A new scare restarts the full duration rather than adding to it.
		m_scaredSecondsLeft = m_scaredDurationSeconds;
	}
}
