/*
 * Handles the buy-energy button. With at least 50 diamonds it spends 50 and refills stored energy
 * to 20 directly. Otherwise it closes the panel and calls DataManager.PlayAndroidMethod with "Pay"
 * and "010", the code that PayScript.ReceivePayMessage maps to the same refill.
 */
using UnityEngine;

public class SelectBuyEnery : MonoBehaviour
{
    public BookCtr BuyEnergyPanel;
    public UILabel NowEnergy;
    public UIButton BtnBuy;
    void Start()
    {
        Debug.Log("我执行了11111");
        EventDelegate.Add(BtnBuy.onClick, BtnBuyClick);
    }

    void BtnBuyClick()
    {
        if (DataManager.diamondNum >= 50)
        {
            DataManager.AddDiamond(-50);
            PlayerPrefs.SetInt("EneryNum", 20);
            BuyEnergyPanel.BackOnClick();
            NowEnergy.text = "20/20";
        }
        else
        {
            BuyEnergyPanel.BackOnClick();
            DataManager.PlayAndroidMethod("Pay", "010");
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
