/*
 * Resets this renderer's material render queue to targetQueue, 3999 by default, on every physics
 * step, including in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode] 
public class SetSpriteRender : MonoBehaviour {

    public int targetQueue = 3999; 

	void Start () {
	}

    void Update()
    {
    }
    void FixedUpdate()
    {
        renderer.material.renderQueue = targetQueue; 
    }
}
