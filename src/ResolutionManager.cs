/*
 * Scales the layout horizontally once, at Start, to fit the main camera's aspect ratio.
 * CalculateAspectRatio picks a factor from the inspector field matching the aspect. That factor
 * multiplies the x scale of every toScale transform and the x position of every toReposition and
 * toCenter transform. y and z are left untouched, and later aspect changes are not applied.
 */
using UnityEngine;
    
public class ResolutionManager : MonoBehaviour {

    public Transform[] toScale;
    public Transform[] toReposition;
    public Transform[] toCenter;
    public float scale4x5;
    public float scale3x4;
    public float scale2x3;
    public float scale10x16;
    public float scale9x16;
    public float scale16x9;
    public float scale3x5;
    public float scaleNOOKTablet;
    public float scaleNOOKTablet2;
    /// <summary>
    /// Set only by CalculateAspectRatio, which Start must call before the loops use it.
    /// </summary>
    private float scaleFactor;

	// Use this for initialization
	void Start () {
        CalculateAspectRatio();

        foreach (Transform t in toScale)
        {
            t.localScale = new Vector3(t.localScale.x * scaleFactor, t.localScale.y, t.localScale.z);
        }

        foreach (Transform t in toReposition)
        {
            // With a factor of 0.9, an object at x = 2 moves to x = 1.8, while one at x = 0 stays
            // put.
            t.position = new Vector3(t.position.x * scaleFactor, t.position.y, t.position.z);
        }

        foreach (Transform t in toCenter)
        {
            t.position = new Vector3(t.position.x * scaleFactor, t.position.y, t.position.z);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Compares Camera.main.aspect (width divided by height) against each target in turn, with a
    /// tolerance of 0.01. The first match wins, so the order of branches matters where ranges
    /// overlap. For example, an aspect of 0.75 selects scale3x4.
    /// </summary>
    private void CalculateAspectRatio() {
        if (Mathf.Abs(Camera.main.aspect - 0.8003731f) < .01f)
        {
            scaleFactor = scale4x5;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.75f) < .01f)
        {
            scaleFactor = scale3x4;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.6660448f) < .01f)
        {
            scaleFactor = scale2x3;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.625f) < .01f)
        {
            scaleFactor = scale10x16;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.5634328f) < .01f)
        {
            scaleFactor = scale9x16;
        }
        else if (Mathf.Abs(Camera.main.aspect - 1.777778f) < .01f)
        {
            // This is the only target wider than it is tall.
            scaleFactor = scale16x9;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.6007463f) < .01f)
        {
            scaleFactor = scale3x5;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.5858209f) < .01f)
        {
            scaleFactor = scaleNOOKTablet;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.5391791f) < .01f)
        {
            scaleFactor = scaleNOOKTablet2;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.6586621f) < .01f) {
            scaleFactor = scale10x16;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.6486486f) < .01f)
        {
            scaleFactor = scale3x5;
        }
        else
        {
            // When no target matches, it logs a message and falls back to a fixed factor of 1.5.
            print("Aspect Ratio not found");
            scaleFactor = 1.5f;
        }
    }
}
