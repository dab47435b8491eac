/*
 * Copies LayerName and order into this object's renderer sorting layer and sorting order once in
 * Start. An object with no renderer is left as is.
 */
using UnityEngine;

public class SetNativeLayer : MonoBehaviour {

	// Use this for initialization

    public string LayerName;
    public int order;
    void Start()
    {
        if (renderer != null)
        {
            renderer.sortingLayerName = LayerName;
            renderer.sortingOrder = order;
        }
	}
	
	
}
