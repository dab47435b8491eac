using UnityEngine;

/// <summary>
/// Equipment page (tag "EquipToggle"): asks for equipment payments and saves what was bought.
/// </summary>
public class EquipToggle : MonoBehaviour {
	// Lists by equipment type: 1 weapon, 2 armor, 3 shield, 4 spirit.
	string[] listNames={"WeaopnList","ArmorList","ShielList","SpiritList"};

	public void AddEquip(int type,int quality)
	{
		EquipCtr e=new EquipCtr();
		e.BuyEquip(listNames[type-1],type,quality);
	}
	// Payment results "005" to "008" come back to PayScript, which calls AddEquip.
	public void BuyWeaponClick()
	{
		DataManager.PlayAndroidMethod("Pay","005");
	}
	public void BuyArmorClick()
	{
		DataManager.PlayAndroidMethod("Pay","007");
	}
	public void BuyShielClick()
	{
		DataManager.PlayAndroidMethod("Pay","006");
	}
	public void BuySpiritClick()
	{
		DataManager.PlayAndroidMethod("Pay","008");
	}
}
