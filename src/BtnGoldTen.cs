using UnityEngine;

public class BtnGoldTen : MonoBehaviour {

	public GameObject tenbox;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		NGUITools.SetActive(tenbox,true);
		// Replays every position tween from the start so the boxes fly in each time.
		foreach (TweenPosition tween in tenbox.GetComponentsInChildren<TweenPosition>())
		{
			tween.ResetToBeginning();
			tween.Play(true); 
		}
	}
}
