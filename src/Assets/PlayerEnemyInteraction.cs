using UnityEngine;

public class PlayerEnemyInteraction : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any Enemy-tagged collider entering this trigger loads the UI_GameOverScreen scene.
    /// </summary>
    void OnTriggerEnter2D(Collider2D who)
    {
        if (who.gameObject.tag == "Enemy")
        {
            Application.LoadLevel("UI_GameOverScreen");
        }
    }

}
