/*
 * Fades a tagged sprite to black over a set duration after the player touches this object, then
 * loads the named level. The collision handler arms the timer, and Update advances it each frame.
 */
using UnityEngine;

public class LoadScene_Uniform : MonoBehaviour {
    public string LevelName = string.Empty;
    public float m_transitionDurationSeconds = 3.0f;

    // Monitoring stuff
    private bool m_isChanging;
    private float m_transitionTimeLeftSeconds;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (!m_isChanging)
        {
            return;
        }

        m_transitionTimeLeftSeconds -= Time.deltaTime;
        // Fraction of the transition elapsed: with 3 seconds in total and 1.2 left, alpha is (3 -
        // 1.2) / 3 = 0.6.
        float alphaStart = (m_transitionDurationSeconds - m_transitionTimeLeftSeconds) / m_transitionDurationSeconds;
        alphaStart = Mathf.Clamp(alphaStart, 0f, 1f);

        // Fade to black if possible
        var obj = GameObject.FindWithTag("FadeToBlack");
        if (obj != null)
        {
            var objColor = obj.GetComponent<SpriteRenderer>().color;
            obj.GetComponent<SpriteRenderer>().color = new Color(objColor.r, objColor.g, objColor.b, alphaStart);
        }

        if (m_transitionTimeLeftSeconds <= 0)
        {
            Application.LoadLevel(LevelName);
            m_isChanging = false;
        }
        


	}
	
	void OnCollisionEnter2D (Collision2D who)
	{
		if (who.gameObject.tag == "Player")
		{	
            // Touching this object again during a fade restarts the countdown.
            m_isChanging = true;
            m_transitionTimeLeftSeconds = m_transitionDurationSeconds;
        }
	}
}
