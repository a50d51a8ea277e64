using UnityEngine;

using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DynamicTappingSound : MonoBehaviour {
    
    //Simple Sound
    private float m_volume;
    
    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
        float scale = 0.2f;
        float sampleTime = scale * Time.fixedTime;
        
        // Perlin noise gives a volume of roughly 0 to 1 that drifts smoothly. The 0.2 scale slows
        // the drift.
        m_volume = Mathf.PerlinNoise(sampleTime, sampleTime);
        GetComponent<AudioSource>().volume = m_volume;
    }
}
