using UnityEngine;

public class BtnBuyDiamond : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnClick () {
		// The button's object name picks the payment item code sent to Android.
		if(gameObject.name=="Buy5"){
			DataManager.PlayAndroidMethod("Pay","001");
		}else if(gameObject.name=="Buy10"){
			DataManager.PlayAndroidMethod("Pay","002");
		}else if(gameObject.name=="Buy20"){
			DataManager.PlayAndroidMethod("Pay","003");
		}else if(gameObject.name=="Buy30"){
			DataManager.PlayAndroidMethod("Pay","004");
		}
	}
}
