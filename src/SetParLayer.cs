/*
 * Forces every child renderer's material render queue to targetQueue on each physics step, also in
 * edit mode. The renderer list is collected once in Start, so children added later are not
 * affected.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetParLayer : MonoBehaviour {

    Renderer[] _renderers;
    public int targetQueue = 3004;

	// Use this for initialization
	void Start () {
        _renderers = GetComponentsInChildren<Renderer>();
	}
    
    void FixedUpdate()
    {
        foreach (Renderer r in _renderers)
        {
            r.material.renderQueue = targetQueue;
        }
    }
}
