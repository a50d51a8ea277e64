/*
 * Moves a text object to one fixed position when the player starts touching this object, and to
 * another when that contact ends.
 */
using UnityEngine;

public class CantGoBackDownStairs : MonoBehaviour {

    public GameObject roanText;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
    void OnCollisionEnter2D (Collision2D who)
	{
		if (who.gameObject.tag == "Player")
		{
			Debug.Log("Collided");
			roanText.transform.position = new Vector3(1.4f, 4.69f, -3f);
		}
	}

	void OnCollisionExit2D (Collision2D who)
	{
		if (who.gameObject.tag == "Player")
		{
			Debug.Log("Not collided");
			roanText.transform.position = new Vector3(1.2f, 6.7f, -3f);
		}
	}
}
