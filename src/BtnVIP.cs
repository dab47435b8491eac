/*
 * Counts VIP sign-ins in prefs and opens the VIP book on every click.
 */
using UnityEngine;

public class BtnVIP : MonoBehaviour {
	public GameObject TellLabel;
	public BookCtr vipBookCtr;
	public GameObject parent;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
		int vipSignTimes=PlayerPrefs.GetInt("VipSignTimes",-1);
		int addsign=vipSignTimes+1;
		// At the tenth sign-in the count resets to -1 and IsVIP becomes "false"; below that, this
		// method does not save the count.
		if(addsign>=10)
		{
			PlayerPrefs.SetInt("VipSignTimes",-1);
			PlayerPrefs.SetString("IsVIP","false");
			string iFM=PlayerPrefs.GetString("IsVIP","false");
			
			if(iFM=="false"){
				vipBookCtr.showBook();
			}
		}
		else
		{
			
			string iFM=PlayerPrefs.GetString("IsVIP","false");
			if(iFM=="false"){
				vipBookCtr.showBook();
			}
			else
			{
				vipBookCtr.showBook();
			}
			
		}
	}
}
