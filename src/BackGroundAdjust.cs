using UnityEngine;

public class BackGroundAdjust : MonoBehaviour {


	// Use this for initialization
	void Start () {
		float UnityScreenWith=Screen.width;
		float UnityScreenHeight=Screen.height;
		// Scales for aspect ratio against a 1136 by 640 base; at 16:9 the rate is about 1.78,
		// times 0.89.
		float NewWith=1136*(UnityScreenWith/UnityScreenHeight);
		float Rate=NewWith/1136;
		transform.localScale=new Vector3(Rate*0.89f,Rate*0.89f,Rate*0.89f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
