/*
 * Sets the particle system renderer's material render queue to 1999 on every physics step.
 */
using UnityEngine;

public class SetParticleSortingLayer : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        
	
	}
    void FixedUpdate()
    {
        particleSystem.renderer.material.renderQueue = 1999;
    }
	
}
