using UnityEngine;

/// <summary>
/// Saves bought equipment: each list in PlayerPrefs holds item names such as "eq15", comma separated.
/// </summary>
public class EquipCtr {
	public void BuyEquip(string listName,int type,int quality)
	{
		string list=PlayerPrefs.GetString(listName,"");
		string item="eq"+type+quality;
		PlayerPrefs.SetString(listName,list==""?item:list+","+item);
	}
}
