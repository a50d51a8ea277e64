/*
 * The first time the player enters this trigger, activates the ghost and places it at the spawn
 * object's x and y, with z set to -2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class GhostSpawnTrigger : MonoBehaviour {
    public GameObject Ghost;
    public GameObject Spawn;
	/// <summary>
	/// Stops later entries from moving the ghost back to the spawn point.
	/// </summary>
	bool firedOnce = false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D (Collider2D who)
	{
		if (who.gameObject.tag == "Player" && firedOnce == false)
		{	
			Debug.Log("Ghost spawned");
            float SpawnX = Spawn.transform.position.x;
            float SpawnY = Spawn.transform.position.y;
            Ghost.SetActive(true);
            Ghost.transform.position = new Vector3(SpawnX, SpawnY, -2);
			firedOnce = true;
		}
	}
}
