using UnityEngine;

/// Holds the stats of the running level, so the scripts that move things can count into them.
public class GameMaster : MonoBehaviour {
	public GameStats stats = new GameStats();

	// The GameMaster of the running level
	public static GameMaster instance = null;

	void Awake() {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		stats.elapsedSeconds += Time.deltaTime;
	}
}
