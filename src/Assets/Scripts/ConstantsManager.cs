using UnityEngine;

/// A simple singleton because all scripts on all levels need access to these constants.
public class ConstantsManager : MonoBehaviour {
	public float gridSize = 0.01f; // How far a player moves per gridTick

	// Start singleton setup
	static ConstantsManager m_instance = null;
	public static ConstantsManager instance { get { return m_instance; } }

	/// <summary>
	/// The first instance wins and survives scene loads. Any later copy, such as one placed in the
	/// next scene, destroys its own object.
	/// </summary>
	void Awake() {
		// Different instance already exists?
		if (m_instance != null && m_instance != this) {
			Destroy(gameObject);
			return;
		}
		m_instance = this;
		// Persist between scene loads
		DontDestroyOnLoad(gameObject);
	}
	// End singleton setup
	
	// Update is called once per frame
	void Update () {
		
	}
}
