using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;


//this code allows the user to move the wire from the original bell (to signify that it is missing)
//to a the new bell the player got, and back.

public class BellWireConveyance : MonoBehaviour {
	//creates the two wires along with they're positions
	//also stores the x,y,z they will turn into for the positions
	public GameObject OriginalWire;
	public GameObject NewWire;
	/// <summary>
	/// Copies of the wire positions at the last press or release. Each is only read inside the
	/// handler that sets it.
	/// </summary>
	float OriginalwirePositionX;
	float OriginalwirePositionY;
	float OriginalwirePositionZ;
	float NewwirePositionX;
	float NewwirePositionY;
	float NewwirePositionZ;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
		//triggers when you click on the old wire, which you will use to grab the wire and move it off the bell
	private void OnMouseDown()
	{
				// Only do something if close to the player
		if (GetComponent<PlayerRangeChecker>().isCloseToPlayer())
		{
			//converts the original wires postion into the values of the oldwire variables declared earlier
			OriginalwirePositionX = OriginalWire.transform.position.x; 
			OriginalwirePositionY = OriginalWire.transform.position.y;
			OriginalwirePositionZ = OriginalWire.transform.position.z;
			//basically hijacks the wirepostioning to where it was placed to make it a persicent 
			NewWire.transform.position = new Vector3(OriginalwirePositionX, OriginalwirePositionY, OriginalwirePositionZ);
			//then moves the original wire offscreen so it isnt seen when transfering back and forth
			OriginalWire.transform.position = new Vector3(-16f, 0f, 0f);
		}
	}

		/// <summary>
		/// A release puts OriginalWire where NewWire is and parks NewWire off-screen, the reverse
		/// of a press. Each handler checks range on its own, so a release out of range leaves the
		/// wires as the press left them.
		/// </summary>
		private void OnMouseUp()
	{
		// Only do something if close to the player

		if (GetComponent<PlayerRangeChecker>().isCloseToPlayer())
		{

			//does a similar procedure, only for when you let go of the wire, 
			//this time instead of moving the OldWire off and back on,
			//it switches the wire positions. this allows the wire to be transfered back and forth
			NewwirePositionX = NewWire.transform.position.x;
			NewwirePositionY = NewWire.transform.position.y;
			NewwirePositionZ = NewWire.transform.position.z;
			OriginalWire.transform.position = new Vector3(NewwirePositionX, NewwirePositionY, NewwirePositionZ);
			// (-16, 0, 0) is the shared parking spot for whichever wire is hidden.
			NewWire.transform.position = new Vector3(-16f, 0f, 0f);
		}
	}
}
