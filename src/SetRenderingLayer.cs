/*
 * Copies the inspector's sorting layer name and order onto this object's renderer at Start;
 * ExecuteInEditMode makes this happen in the editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetRenderingLayer : MonoBehaviour {
    public string sortingLayer;
    public int sortingOrder;

	// Use this for initialization
	void Start () {
        renderer.sortingLayerName = sortingLayer;
        renderer.sortingOrder = sortingOrder;
	}
}
