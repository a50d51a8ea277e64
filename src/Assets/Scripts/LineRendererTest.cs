using UnityEngine;

// This is not used in the game, but it is used for the first experiment of the LineRenderer.
// The script is used for testing with the LineRenderer and its functions.

[ExecuteInEditMode]
public class LineRendererTest : MonoBehaviour {

	public LineRenderer MyLineRenderer;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update()
    {
        // ExecuteInEditMode makes Update run in the editor too, so an unassigned renderer is
        // skipped.
        if (null == MyLineRenderer)
        {
            return;
        }

        Vector3[] positions = new Vector3[3]
        {
            new Vector3(0.0f,0.0f),
            new Vector3(1.0f,0.0f),
            new Vector3(2.0f,2.0f),
        };

        //sets the value in the renderer to what is in this array.
        MyLineRenderer.SetVertexCount(3);

        // Points (0,0), (1,0) and (2,2). The vertex count set above must match this array length.
        MyLineRenderer.SetPositions(positions);

        MyLineRenderer.SetWidth(0.5f, 1.0f);

    }
}
