/*
 * Runs a shop panel in which each item button fills the shared preview widgets (icon, name,
 * description, quantity and cost) and opens BuyPanel. The buy button later reads those same
 * widgets back to decide what is being bought. The icon's sprite name is the state that links a
 * selection to its purchase. ItemNum and CostNum must hold integer text, because the buy and
 * quantity handlers parse them. Consumables cost diamonds at the unit price held in NowPerPrice,
 * with a quantity of 1 to 99 set by click or by holding a button; VIP and equipment stay at
 * quantity 1.
 */
using UnityEngine;

public class ShopBuy : MonoBehaviour
{
    public GameObject TellLabel;
    public GameObject parent;
    public GameObject BtnChest;
    public GameObject BtnCross;
    public GameObject BtnAnger;
    public GameObject BtnVIP;
    public GameObject BtnBuyWeapon;
    public GameObject BtnBuyArmor;
    public GameObject BtnBuyDef;
    public GameObject BtnBuySpirit;
    public GameObject BtnAddNum;
    public GameObject BtnMinusNum;
    public GameObject BtnBuyItems;
    public UIButton BtnLeft;
    public UIButton BtnRight;
    public UISlider slider;
    public UISprite ItemIcon;
    public UISprite ItemBg;
    public UILabel ItemNameLabel;
    public UILabel ItemNum;
    public UILabel AboutItem;
    public UISprite CostIcon;
    public UILabel CostNum;

    /// <summary>
    /// Diamond price per unit of each consumable. A selection handler copies one of these into
    /// NowPerPrice, and the shown cost is quantity times that price, e.g. 3 crosses cost 3 × 50 =
    /// 150.
    /// </summary>
    private int AngerPerPrice = 30;
    private int CrossPerPrice = 50;
    private int VIPPerPrice = 100;
    private int ChestPerPrice = 5;
    /// <summary>
    /// Unit price of the current consumable selection, used by every quantity change. The equipment
    /// and VIP handlers hide the quantity buttons, so they never step a price.
    /// </summary>
    private int NowPerPrice;
    /// <summary>
    /// Hold flags set by the onPress listeners. The paired timers are advanced in FixedUpdate and
    /// reset to 0 once the flag is false.
    /// </summary>
    private bool MinPressed;
    private bool AddPressed;
    private float AddPressedTime;
    private float MinPressedTime;

    public GameObject BuyPanel;
    void Start()
    {
        // Each of these fields must carry a UIButton component; otherwise GetComponent yields null
        // and reading onClick throws.
        EventDelegate.Add(this.BtnChest.GetComponent<UIButton>().onClick, this.BuyChestClick);
        EventDelegate.Add(this.BtnCross.GetComponent<UIButton>().onClick, this.BuyCrossClick);
        EventDelegate.Add(this.BtnAnger.GetComponent<UIButton>().onClick, this.BuyAngerClick);
        EventDelegate.Add(this.BtnVIP.GetComponent<UIButton>().onClick, this.BuyVIPClick);
        EventDelegate.Add(this.BtnAddNum.GetComponent<UIButton>().onClick, this.AddNumClick);
        EventDelegate.Add(this.BtnBuyItems.GetComponent<UIButton>().onClick, this.BuyItemsClick);
        EventDelegate.Add(this.BtnBuyWeapon.GetComponent<UIButton>().onClick, this.BtnBuyWeaponClick);
        EventDelegate.Add(this.BtnBuyArmor.GetComponent<UIButton>().onClick, this.BtnBuyArmorClick);
        EventDelegate.Add(this.BtnBuyDef.GetComponent<UIButton>().onClick, this.BtnBuyDefClick);
        EventDelegate.Add(this.BtnBuySpirit.GetComponent<UIButton>().onClick, this.BtnBuySpiritClick);

        EventDelegate.Add(this.BtnLeft.onClick, this.BtnLeftClick);
        EventDelegate.Add(this.BtnRight.onClick, this.BtnRightClick);
        //长按事件
        this.BtnAddNum.AddComponent<UIEventListener>();

        // onPress reports true on press and false on release, so the flag tracks whether the
        // button is held; FixedUpdate turns a long hold into repeated steps.
        UIEventListener.Get(this.BtnAddNum).onPress = this.AddNumPress;
        EventDelegate.Add(this.BtnMinusNum.GetComponent<UIButton>().onClick, this.MinusNumClick);
        this.BtnMinusNum.AddComponent<UIEventListener>();

        UIEventListener.Get(this.BtnMinusNum).onPress = this.MinNumPress;
    }

    void BtnRightClick()
    {
        // Each click moves the slider one eighth, so eight clicks go from 0 to 1; the result is
        // clamped so it never passes 1.
        this.slider.value += 0.125f;
        if (this.slider.value > 1f)
        {
            this.slider.value = 1f;
        }
    }

    void BtnLeftClick()
    {
        // Mirror of the right button: one eighth down, clamped at 0.
        this.slider.value -= 0.125f;
        if (this.slider.value < 0f)
        {
            this.slider.value = 0f;
        }
    }

    void BuyItemsClick()
    {
        // These labels were written by a selection handler or a quantity change, so they parse as
        // integers. The icon's sprite name then picks which branch runs.
        int CostNumber = int.Parse(this.CostNum.text);
        int ItemNumber = int.Parse(this.ItemNum.text);
        if (this.ItemIcon.spriteName == "VIP卡")
        {
            //安卓支付
			DataManager.GetDiamond();
			// VIP is a single purchase. An owner only gets a notice. A buyer with enough diamonds
			// gets the flag, pays the cost and sees the panel close. Anyone short is sent to the
			// Android payment call with code 014.
			if(DataManager.GetVIP() == true)
			{
				this.CreateNotice("您已经拥有VIP卡了");
			}
			else if(DataManager.diamondNum >= CostNumber && DataManager.GetVIP() == false)
			{
				DataManager.SetVIP(true);
				// Adding the negated cost is how diamonds are deducted; the same pattern is used
				// in every diamond branch below.
				DataManager.AddDiamond(0-CostNumber);
				BuyPanel.GetComponent<BookCtr>().BackOnClick();
			}
			else
			{
				DataManager.PlayAndroidMethod("Pay", "014");
			}
        }
        else if (this.ItemIcon.spriteName == "怒气药水")
        {
            // GetDiamond is called before diamondNum is compared, as in every diamond branch.
            DataManager.GetDiamond();
			if(DataManager.diamondNum >= CostNumber)
			{
                DataManager.AddAngerNum(ItemNumber);
                DataManager.AddDiamond(0-CostNumber);
				BuyPanel.GetComponent<BookCtr>().BackOnClick();
			}
			else
			{
				// Here diamonds are below the cost, so need is at least 1. The payment code is
				// chosen by shortfall: up to 50 gives 001, 51 to 110 gives 002, and above 110
				// gives 004. For example, 4 potions cost 120, and with 40 diamonds need is 80, so
				// 002 is sent.
				int need = CostNumber-DataManager.diamondNum;

				if(need <= 50)
				{
					DataManager.PlayAndroidMethod("Pay", "001");
				}
				else if(need > 50 && need <= 110)
				{
					DataManager.PlayAndroidMethod("Pay", "002");
				}
				else
				{
					DataManager.PlayAndroidMethod("Pay", "004");
				}
			}
        }
        else if (this.ItemIcon.spriteName == "十字架")
        {
            DataManager.GetDiamond();
			if(DataManager.diamondNum >= CostNumber)
			{
                DataManager.AddReLiveNum(ItemNumber);
				DataManager.AddDiamond(0-CostNumber);
				BuyPanel.GetComponent<BookCtr>().BackOnClick();
			}
			else
			{
				// Same shortfall tiers as the potion branch; e.g. 5 crosses cost 250, and with 100
				// diamonds need is 150, so 004 is sent.
				int need = CostNumber-DataManager.diamondNum;

				if(need <= 50)
				{
					DataManager.PlayAndroidMethod("Pay", "001");
				}
				else if(need > 50 && need <= 110)
				{
					DataManager.PlayAndroidMethod("Pay", "002");
				}
				else
				{
					DataManager.PlayAndroidMethod("Pay", "004");
				}
			}
        }
        else if (this.ItemIcon.spriteName == "宝箱")
        {
            DataManager.GetDiamond();
			if(DataManager.diamondNum >= CostNumber)
			{
                DataManager.AddChestNum(ItemNumber);
				DataManager.AddDiamond(0-CostNumber);
				BuyPanel.GetComponent<BookCtr>().BackOnClick();
			}
			else
			{
				// Same tiers again; e.g. 20 chests cost 100, and with 60 diamonds need is 40, so
				// 001 is sent.
				int need = CostNumber-DataManager.diamondNum;

				if(need <= 50)
				{
					DataManager.PlayAndroidMethod("Pay", "001");
				}
				else if(need > 50 && need <= 110)
				{
					DataManager.PlayAndroidMethod("Pay", "002");
				}
				else
				{
					DataManager.PlayAndroidMethod("Pay", "004");
				}
			}            
        }
        else if (this.ItemIcon.spriteName == "eq15")
        {
            // This branch and the three after it pass the purchase to the EquipToggle component on
            // the object tagged EquipToggle. If no object has that tag, the click does nothing and
            // no diamonds change.
            if (null != GameObject.FindGameObjectWithTag("EquipToggle"))
            {
                GameObject.FindGameObjectWithTag("EquipToggle").GetComponent<EquipToggle>().BuyWeaponClick();
            }
        }
        else if (this.ItemIcon.spriteName == "eq25")
        {
            if (null != GameObject.FindGameObjectWithTag("EquipToggle"))
            {
                GameObject.FindGameObjectWithTag("EquipToggle").GetComponent<EquipToggle>().BuyArmorClick();
            }
        }
        else if (this.ItemIcon.spriteName == "eq35")
        {
            if (null != GameObject.FindGameObjectWithTag("EquipToggle"))
            {
                GameObject.FindGameObjectWithTag("EquipToggle").GetComponent<EquipToggle>().BuyShielClick();
            }
        }
        else if (this.ItemIcon.spriteName == "eq45")
        {
            if (null != GameObject.FindGameObjectWithTag("EquipToggle"))
            {
                GameObject.FindGameObjectWithTag("EquipToggle").GetComponent<EquipToggle>().BuySpiritClick();
            }
        }
    }

    /// <summary>
    /// Ignored while the VIP card is shown, so a hold cannot change its fixed quantity of 1.
    /// </summary>
    void MinNumPress(GameObject go, bool state)
    {
        if (this.ItemIcon.spriteName != "VIP卡")
        {
            this.MinPressed = state;
        }
    }

    /// <summary>
    /// Same VIP guard as the minus button; the flag is read in FixedUpdate.
    /// </summary>
    void AddNumPress(GameObject go, bool state)
    {
        if (this.ItemIcon.spriteName != "VIP卡")
        {
            this.AddPressed = state;
        }
    }
    /// <summary>
    /// Steps quantity down by one, never below 1, and recomputes cost from NowPerPrice.
    /// </summary>
    void MinusNumClick()
    {
        if (this.ItemIcon.spriteName != "VIP卡")
        {
            int CurrentNum = int.Parse(this.ItemNum.text);
            if (CurrentNum - 1 >= 1)
            {
                CurrentNum--;
                this.ItemNum.text = CurrentNum.ToString();
                this.CostNum.text = (CurrentNum * this.NowPerPrice).ToString();
            }
        }
    }
    /// <summary>
    /// Caps quantity at 99; at the cap, 99 potions cost 99 × 30 = 2970 and further clicks leave
    /// both labels unchanged.
    /// </summary>
    void AddNumClick()
    {
        if (this.ItemIcon.spriteName != "VIP卡")
        {
            int CurrentNum = int.Parse(this.ItemNum.text);
            if (CurrentNum + 1 <= 99)
            {
                CurrentNum++;
                this.ItemNum.text = CurrentNum.ToString();
                this.CostNum.text = (CurrentNum * this.NowPerPrice).ToString();
            }
        }
    }

    /// <summary>
    /// Every selection handler resets quantity to 1 and cost to one unit, sets icon size and cost
    /// icon, then opens the book panel. VIP hides the quantity buttons because it is bought once.
    /// </summary>
    void BuyVIPClick()
    {
        this.BtnAddNum.SetActive(false);
        this.BtnMinusNum.SetActive(false);
        this.ItemIcon.spriteName = "VIP卡";
        this.ItemNameLabel.text = "VIP卡";
        this.ItemBg.spriteName = "紫底";
        this.ItemIcon.width = 112;
        this.ItemIcon.height = 90;
        this.ItemNum.text = "1";
        this.AboutItem.text = "购买VIP卡后，连续10天，每天领取50钻石哟~";
        this.NowPerPrice = this.VIPPerPrice;
        this.CostNum.text = this.VIPPerPrice.ToString();
        this.CostIcon.spriteName = "水晶图标";
        this.CostIcon.width = 42;
        this.CostIcon.height = 38;
        this.BuyPanel.GetComponent<BookCtr>().showBook();
    }

    void BuyAngerClick()
    {
        // Consumables show the quantity buttons because their cost scales with quantity through
        // NowPerPrice.
        this.BtnAddNum.SetActive(true);
        this.BtnMinusNum.SetActive(true);
        this.ItemIcon.spriteName = "怒气药水";
        this.ItemNameLabel.text = "怒气药水";
        this.ItemBg.spriteName = "紫底";
        this.ItemIcon.width = 90;
        this.ItemIcon.height = 90;
        this.ItemNum.text = "1";
        this.AboutItem.text = "怒气水能在战斗中使用，一瞬间补满怒气释放奥义哟~";
        this.NowPerPrice = this.AngerPerPrice;
        this.CostNum.text = this.AngerPerPrice.ToString();
        this.CostIcon.spriteName = "水晶图标";
        this.CostIcon.width = 42;
        this.CostIcon.height = 38;
        this.BuyPanel.GetComponent<BookCtr>().showBook();
    }

    void BuyCrossClick()
    {
        this.BtnAddNum.SetActive(true);
        this.BtnMinusNum.SetActive(true);
        this.ItemIcon.spriteName = "十字架";
        this.ItemNameLabel.text = "十字架";
        this.ItemBg.spriteName = "紫底";
        this.ItemIcon.width = 90;
        this.ItemIcon.height = 100;
        this.ItemNum.text = "1";
        this.AboutItem.text = "十字架能使你原地满状态复活，什么哥都不用信了哟~";
        this.NowPerPrice = this.CrossPerPrice;
        this.CostNum.text = this.CrossPerPrice.ToString();
        this.CostIcon.spriteName = "水晶图标";
        this.CostIcon.width = 42;
        this.CostIcon.height = 38;
        this.BuyPanel.GetComponent<BookCtr>().showBook();
    }

    void BuyChestClick()
    {
        this.BtnAddNum.SetActive(true);
        this.BtnMinusNum.SetActive(true);
        this.ItemIcon.spriteName = "宝箱";
        this.ItemNameLabel.text = "宝箱";
        this.ItemBg.spriteName = "紫底";
        this.ItemIcon.width = 104;
        this.ItemIcon.height = 96;
        this.ItemNum.text = "1";
        this.AboutItem.text = "宝箱能开出各种道具，我才不告诉你能开出紫，橙装备！";
        this.NowPerPrice = this.ChestPerPrice;
        this.CostNum.text = this.ChestPerPrice.ToString();
        this.CostIcon.spriteName = "水晶图标";
        this.CostIcon.width = 42;
        this.CostIcon.height = 38;
        this.BuyPanel.GetComponent<BookCtr>().showBook();
    }
    /// <summary>
    /// Equipment selections hide the quantity controls and show a fixed cost text of 15 with a
    /// different cost icon from the consumables. They leave NowPerPrice untouched. BuyItemsClick
    /// recognises this item by the eq45 sprite name.
    /// </summary>
    void BtnBuySpiritClick()
    {
        this.BtnAddNum.SetActive(false);
        this.BtnMinusNum.SetActive(false);
        this.ItemIcon.spriteName = "eq45";
        this.ItemNameLabel.text = "光精灵";
        this.ItemBg.spriteName = "橙底";
        this.ItemIcon.width = 110;
        this.ItemIcon.height = 110;
        this.ItemNum.text = "1";
        this.AboutItem.text = "与你签订契约的最强精灵,赐予你圣剑并用强大的守护之力守护着你!                     减伤+16%";
        this.CostNum.text = "15";
        this.CostIcon.spriteName = "钱图标";
        this.CostIcon.width = 42;
        this.CostIcon.height = 50;
        this.BuyPanel.GetComponent<BookCtr>().showBook();
    }

    /// <summary>
    /// Same layout as the other equipment handlers; the eq35 sprite name routes the purchase to
    /// BuyShielClick.
    /// </summary>
    void BtnBuyDefClick()
    {
        this.BtnAddNum.SetActive(false);
        this.BtnMinusNum.SetActive(false);
        this.ItemIcon.spriteName = "eq35";
        this.ItemNameLabel.text = "圣盾";
        this.ItemBg.spriteName = "橙底";
        this.ItemIcon.width = 110;
        this.ItemIcon.height = 110;
        this.ItemNum.text = "1";
        this.AboutItem.text = "由六翼大天使们集体所创造,绝对防御一切攻击!                                            护盾+1440";
        this.CostNum.text = "15";
        this.CostIcon.spriteName = "钱图标";
        this.CostIcon.width = 42;
        this.CostIcon.height = 50;
        this.BuyPanel.GetComponent<BookCtr>().showBook();
    }
    /// <summary>
    /// Same layout as the other equipment handlers; the eq25 sprite name routes the purchase to
    /// BuyArmorClick.
    /// </summary>
    void BtnBuyArmorClick()
    {
        this.BtnAddNum.SetActive(false);
        this.BtnMinusNum.SetActive(false);
        this.ItemIcon.spriteName = "eq25";
        this.ItemNameLabel.text = "圣铠";
        this.ItemBg.spriteName = "橙底";
        this.ItemIcon.width = 110;
        this.ItemIcon.height = 110;
        this.ItemNum.text = "1";
        this.AboutItem.text = "大天神亲手用光羽制作的圣凯,象征天神权威,整件铠甲圣气凌人!                           生命+3400";
        this.CostNum.text = "15";
        this.CostIcon.spriteName = "钱图标";
        this.CostIcon.width = 42;
        this.CostIcon.height = 50;
        this.BuyPanel.GetComponent<BookCtr>().showBook();
    }

    /// <summary>
    /// Same layout as the other equipment handlers; the eq15 sprite name routes the purchase to
    /// BuyWeaponClick.
    /// </summary>
    void BtnBuyWeaponClick()
    {
        this.BtnAddNum.SetActive(false);
        this.BtnMinusNum.SetActive(false);
        this.ItemIcon.spriteName = "eq15";
        this.ItemNameLabel.text = "圣剑";
        this.ItemBg.spriteName = "橙底";
        this.ItemIcon.width = 110;
        this.ItemIcon.height = 110;
        this.ItemNum.text = "1";
        this.AboutItem.text = "湖中仙所赐予亚瑟王的圣剑,使出誓约胜利之剑,一定会取得胜利!                 攻击+204";
        this.CostNum.text = "15";
        this.CostIcon.spriteName = "钱图标";
        this.CostIcon.width = 42;
        this.CostIcon.height = 50;
        this.BuyPanel.GetComponent<BookCtr>().showBook();
    }
    void Update()
    {

    }

    /// <summary>
    /// Runs once per physics step. After a quantity button has been held for more than 1 second,
    /// the quantity moves by one on every step until it reaches 1 or 99. Releasing resets the
    /// timer, so the next hold waits a full second again.
    /// </summary>
    void FixedUpdate()
    {

        if (this.AddPressed == true)
        {

            this.AddPressedTime += Time.fixedDeltaTime;
            if (this.AddPressedTime > 1f)
            {
                int CurrentNum = int.Parse(this.ItemNum.text);
                if (CurrentNum + 1 <= 99)
                {
                    CurrentNum++;
                    this.ItemNum.text = CurrentNum.ToString();
                    this.CostNum.text = (CurrentNum * this.NowPerPrice).ToString();
                }
            }
        }
        else
        {
            this.AddPressedTime = 0;
        }

        if (this.MinPressed == true)
        {
            this.MinPressedTime += Time.fixedDeltaTime;
            if (this.MinPressedTime > 1f)
            {
                int CurrentNum = int.Parse(this.ItemNum.text);
                if (CurrentNum - 1 >= 1)
                {
                    CurrentNum--;
                    this.ItemNum.text = CurrentNum.ToString();
                    this.CostNum.text = (CurrentNum * this.NowPerPrice).ToString();
                }
            }
        }
        else
        {
            this.MinPressedTime = 0;
        }
    }
	
	/// <summary>
	/// Loads the notice label prefab and sets its text and a depth of 100 so it draws above
	/// lower-depth widgets. It then adds an instance of it as a child of parent.
	/// </summary>
	void CreateNotice(string notice)
	{
		GameObject tl = Resources.Load("Prefabs/TellLabel")as GameObject;
        tl.GetComponent<UILabel>().text = notice;
        tl.GetComponent<UILabel>().depth = 100;
        NGUITools.AddChild(this.parent, tl);
	}
}
