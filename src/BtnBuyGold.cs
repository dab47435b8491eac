/*
 * Buys gold with diamonds using the cost and amount shown on sibling labels, or starts a payment
 * when diamonds fall short.
 */
using UnityEngine;

public class BtnBuyGold : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
		int needDiamond=int.Parse(transform.parent.FindChild("CostLabel").GetComponent<UILabel>().text);
		int needGold=int.Parse(transform.parent.FindChild("GoldNum").GetComponent<UILabel>().text);
		DataManager.GetDiamond();
		if(DataManager.diamondNum>=needDiamond){
			DataManager.AddDiamond(-needDiamond);
			DataManager.AddGold(needGold);
		}else{
			// The shortfall picks a pay code: 1 to 10 gives "001", 11 to 30 gives "002", above 30
			// gives "004"; a cost of 25 with 10 held gives 15, so "002".
			int tempNeed=needDiamond-DataManager.diamondNum;
			if(tempNeed>0&&tempNeed<=10){
				DataManager.PlayAndroidMethod("Pay","001");
			}else if(tempNeed>10&&tempNeed<=30){
				DataManager.PlayAndroidMethod("Pay","002");
			}else if(tempNeed>30){
				DataManager.PlayAndroidMethod("Pay","004");
			}
		}
	}
}
