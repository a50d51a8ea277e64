/*
 * Each frame, moves this halo onto its parent and tints it m_reachableHaloColor. The halo is drawn
 * at m_haloOpacity only when the parent's PlayerControlledMovement requires closeness, and is
 * fully transparent otherwise. Its x and y scale are set to the parent's reachable distance.
 */
using UnityEngine;

public class ReachableCircleResizer : MonoBehaviour {

	public float m_haloOpacity = 0.25f;
	public Color m_reachableHaloColor = Color.white;
	
	
    // Use this for initialization
    void Start () {
	
    }
	
	// Update is called once per frame
	void Update () {
        // The parent must carry a PlayerControlledMovement, which is looked up again every frame.
        PlayerControlledMovement movementController = this.gameObject.transform.parent.gameObject.GetComponent<PlayerControlledMovement>();
        this.gameObject.transform.position = this.gameObject.transform.parent.gameObject.transform.position;
		
		SpriteRenderer myRenderer = gameObject.GetComponent<SpriteRenderer>();
		Color newcolor = m_reachableHaloColor;
		newcolor.a = movementController.m_needsToBeCloseToPlayer ? m_haloOpacity : 0.0f;
		myRenderer.color = newcolor;
		
		
        this.gameObject.transform.localScale = new Vector3(movementController.m_reachableDistance, movementController.m_reachableDistance, 0);
    }
}
