using UnityEngine;

public class PlaySoundOnTrigger : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Plays the AudioSource on the object named BoomSound when a DragBox-tagged collider enters.
    /// </summary>
    void OnTriggerEnter2D(Collider2D who)
    {
        if (who.gameObject.tag == "DragBox")
        {
            GameObject SoundSource = GameObject.Find("BoomSound");
            SoundSource.GetComponent<AudioSource>().Play();
        }
    }
}
