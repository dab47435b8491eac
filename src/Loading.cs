/*
 * Title screen: Start loads the sound setting from Android into DataManager, and a click shows a
 * white overlay and after one second loads Guide if no hero was saved, otherwise MainS.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Loading : MonoBehaviour {

	public SpriteRenderer White;

	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
		DataManager.CreateJNI();
		bool tempSound=DataManager.GetAndroidBool("GetSound");
		DataManager.SetSound(tempSound);
		DataManager.SetBGMusic(tempSound);
		DataManager.GetSound();

	}
	
	IEnumerator LoadGame()
	{
		yield return Application.LoadLevelAsync("MainS");
	}
	
	IEnumerator LoadGuide()
	{
		yield return Application.LoadLevelAsync("Guide");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick () {

		White.gameObject.SetActive (true);
		// Disabling the collider blocks repeat clicks from starting a second scene change.
		GetComponent<Collider>().enabled = false;
		StartCoroutine (ChangeScene ());
	}
	
	IEnumerator ChangeScene()
	{
		yield return new WaitForSeconds(1f);
		string havehero=PlayerPrefs.GetString("havehero","no");
		// SpiritCtr writes "yes" when a character is confirmed; if it was never set, the default
		// "no" sends the player to Guide.
		if(havehero.Equals("no"))
		{
			StartCoroutine (LoadGuide ());
		}else{
			StartCoroutine (LoadGame ());
		}
	}
}
