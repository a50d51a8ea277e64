using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class BellAffectsThis : MonoBehaviour {
    public bool affectedBool;
    private bool fireOnce = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Set by BellTap. The object is destroyed on the first frame the flag is true.
        if (affectedBool == true && fireOnce == false)
        {
            Debug.Log("Activated by Bell");
            
			Destroy(gameObject);
            fireOnce = true;
        }
	}
}
