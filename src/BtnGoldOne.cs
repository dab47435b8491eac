using UnityEngine;

public class BtnGoldOne : MonoBehaviour {

	public GameObject onebox;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		// Shows the single reward box.
		NGUITools.SetActive(onebox,true);
	}
}
