using UnityEngine;

public class BtnBack : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Returns to the main scene.
	/// </summary>
	void OnClick () {
		Application.LoadLevel("MainS");
	}
}
