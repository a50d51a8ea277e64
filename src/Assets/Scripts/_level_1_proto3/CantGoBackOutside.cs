using UnityEngine;

public class CantGoBackOutside : MonoBehaviour {
    public GameObject textLocation;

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
			float posx = textLocation.transform.position.x;
			float posy = textLocation.transform.position.y;
			GameObject noexitText = GameObject.Find("Text");
			// Moves the object named Text to textLocation's x and y at z -5. Nothing here moves it
			// back.
			noexitText.transform.position = new Vector3(posx, posy, -5);
		}
	}

}
