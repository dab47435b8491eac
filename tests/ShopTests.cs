/*
 * Tests the shop's item choice, quantity controls and purchases, plus the separate energy, gold
 * and diamond buttons. When diamonds cover a price they are spent at once. Otherwise a payment
 * code is requested through the Android bridge and read from Paid, with diamonds and items left
 * unchanged. Shop() wires every field ShopBuy reads, registers the tell label prefab and runs a
 * frame before any tap.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	static UIButton Button(string name) { return Add<UIButton>(name); }

	static ShopBuy Shop()
	{
		TellLabelPrefab();
		var s = Add<ShopBuy>("Shop");
		s.parent = Go("parent");
		s.BtnChest = Button("Chest").gameObject; s.BtnCross = Button("Cross").gameObject;
		s.BtnAnger = Button("Anger").gameObject; s.BtnVIP = Button("VIP").gameObject;
		s.BtnBuyWeapon = Button("Weapon").gameObject; s.BtnBuyArmor = Button("Armor").gameObject;
		s.BtnBuyDef = Button("Def").gameObject; s.BtnBuySpirit = Button("Spirit").gameObject;
		s.BtnAddNum = Button("Add").gameObject; s.BtnMinusNum = Button("Minus").gameObject;
		s.BtnBuyItems = Button("Buy").gameObject;
		s.BtnLeft = Button("Left"); s.BtnRight = Button("Right");
		s.slider = Add<UISlider>("slider");
		s.ItemIcon = Add<UISprite>("icon"); s.ItemBg = Add<UISprite>("bg"); s.CostIcon = Add<UISprite>("costIcon");
		s.ItemNameLabel = Add<UILabel>("name"); s.ItemNum = Add<UILabel>("num");
		s.AboutItem = Add<UILabel>("about"); s.CostNum = Add<UILabel>("cost");
		s.BuyPanel = Book().gameObject;
		Go("EquipToggle", null, true, "EquipToggle").AddComponent<EquipToggle>();
		Host.Run(0.1f);
		return s;
	}

	/// <summary>
	/// Hides the base Tap so GameObject fields can be tapped directly.
	/// </summary>
	static void Tap(GameObject go) { go.SendMessage("OnClick"); }

	[Fact]
	public void ShopSellsCrossesByQuantityForDiamondsAndMovesTheSlider()
	{
		var s = Shop();
		// A cross costs 50; three cost 150, leaving 50 of 200 and giving 3 revives.
		Diamonds(200);
		Tap(s.BtnCross);
		Assert.Equal("十字架", s.ItemNameLabel.text);
		Assert.Equal("50", s.CostNum.text);
		Tap(s.BtnAddNum); Tap(s.BtnAddNum); Tap(s.BtnAddNum); Tap(s.BtnMinusNum);
		Assert.Equal("3", s.ItemNum.text);
		Assert.Equal("150", s.CostNum.text);
		Tap(s.BtnBuyItems);
		Assert.Equal(50, DataManager.diamondNum);
		Assert.Equal(3, DataManager.ReLiveNum);
		// Nine right taps put the slider at 1, and one left tap moves it back by 0.125.
		for (int i = 0; i < 9; i++) Tap(s.BtnRight);
		Assert.Equal(1f, s.slider.value);
		Tap(s.BtnLeft);
		Assert.Equal(0.875f, s.slider.value);
	}

	[Fact]
	public void QuantityStaysWithin1And99ByClickAndByHoldAfterOneSecond()
	{
		var s = Shop();
		// Minus at 1 stays 1. Holding add does nothing in the first second, then counts up and
		// stops at 99, where chests cost 99 × 5 = 495; a click at 99 is ignored.
		Tap(s.BtnChest);
		Tap(s.BtnMinusNum);
		Assert.Equal("1", s.ItemNum.text);
		s.BtnAddNum.SendMessage("OnPress", true);
		Host.Run(1f);
		Assert.Equal("1", s.ItemNum.text);
		Host.Run(3f);
		Assert.Equal("99", s.ItemNum.text);
		Assert.Equal("495", s.CostNum.text);
		Tap(s.BtnAddNum);
		Assert.Equal("99", s.ItemNum.text);
		s.BtnAddNum.SendMessage("OnPress", false);
		// Holding minus 1.2 s and releasing leaves the count between 80 and 98, even after another
		// second runs.
		s.BtnMinusNum.SendMessage("OnPress", true);
		Host.Run(1.2f);
		s.BtnMinusNum.SendMessage("OnPress", false);
		Host.Run(1f);
		int n = int.Parse(s.ItemNum.text);
		Assert.InRange(n, 80, 98);
		// The VIP item keeps quantity 1 even while add is held.
		Tap(s.BtnVIP);
		s.BtnAddNum.SendMessage("OnPress", true);
		Host.Run(2f);
		Assert.Equal("1", s.ItemNum.text);
	}

	[Theory]
	[InlineData(100, "001")]
	[InlineData(99, "002")]
	[InlineData(39, "004")]
	public void ShopShortfallPicksThePaymentCode(int diamonds, string code)
	{
		// With five anger items chosen, the code depends on diamonds held: 100 asks for 001, 99
		// for 002, 39 for 004, and nothing is granted.
		var s = Shop();
		Diamonds(diamonds);
		Tap(s.BtnAnger);
		Tap(s.BtnAddNum); Tap(s.BtnAddNum); Tap(s.BtnAddNum); Tap(s.BtnAddNum);
		Tap(s.BtnBuyItems);
		Assert.Equal(new[] { code }, Paid);
		Assert.Equal(diamonds, DataManager.diamondNum);
		Assert.Equal(0, DataManager.AngerNum);
	}

	[Fact]
	public void VipCardIsBoughtOnceWithDiamondsElsePaid()
	{
		// With no diamonds the VIP card requests 014; with 100 it costs all 100, and a third buy
		// only tells that the card is owned.
		var s = Shop();
		Tap(s.BtnVIP);
		Tap(s.BtnBuyItems);
		Assert.Equal(new[] { "014" }, Paid);
		Diamonds(100);
		Tap(s.BtnBuyItems);
		Assert.True(DataManager.GetVIP());
		Assert.Equal(0, DataManager.diamondNum);
		Tap(s.BtnBuyItems);
		Assert.Equal("您已经拥有VIP卡了", Told(s.parent));
	}

	[Fact]
	public void EquipmentIsPaidByItsCodeAndTheResultSavesItInItsList()
	{
		var s = Shop();
		var pay = PayScript();
		string[] lists = { "WeaopnList", "ArmorList", "ShielList", "SpiritList" };
		var buttons = new[] { s.BtnBuyWeapon, s.BtnBuyArmor, s.BtnBuyDef, s.BtnBuySpirit };
		string[] codes = { "005", "007", "006", "008" };
		// Weapon, armor, shield and spirit request 005, 007, 006 and 008, and each result adds
		// that type's eq item to its list; a repeated 005 appends again after a comma.
		for (int i = 0; i < 4; i++)
		{
			Tap(buttons[i]);
			Tap(s.BtnBuyItems);
			Assert.Equal(codes[i], Paid[i]);
			pay.ReceivePayMessage(codes[i]);
			Assert.Equal("eq" + (i + 1) + "5", PlayerPrefs.GetString(lists[i]));
		}
		pay.ReceivePayMessage("005");
		Assert.Equal("eq15,eq15", PlayerPrefs.GetString("WeaopnList"));
	}

	[Fact]
	public void EnergyIsBoughtFor50DiamondsElsePaid()
	{
		var b = Add<SelectBuyEnery>("buy");
		b.BuyEnergyPanel = Book();
		b.NowEnergy = Add<UILabel>("energy");
		b.BtnBuy = Button("BtnBuy");
		// Energy costs 50: with 49 it requests 010, with 60 it is bought, leaving 10 and refilling
		// to 20.
		PlayerPrefs.SetInt("EneryNum", 0);
		Diamonds(49);
		Host.Run(0.1f);
		Tap(b.BtnBuy);
		Assert.Equal(new[] { "010" }, Paid);
		Diamonds(60);
		Tap(b.BtnBuy);
		Assert.Equal(10, DataManager.diamondNum);
		Assert.Equal(20, PlayerPrefs.GetInt("EneryNum"));
		Assert.Equal("20/20", b.NowEnergy.text);
	}

	[Theory]
	[InlineData(150, null)]
	[InlineData(90, "001")]
	[InlineData(70, "002")]
	[InlineData(69, "004")]
	public void GoldIsBoughtWithDiamondsElsePaidByShortfall(int diamonds, string code)
	{
		// BtnBuyGold reads its price and gold amount from the CostLabel and GoldNum labels under
		// its parent.
		var parent = Go("item");
		Add<UILabel>("CostLabel", parent).text = "100";
		Add<UILabel>("GoldNum", parent).text = "1000";
		var buy = Add<BtnBuyGold>("buy", parent);
		Diamonds(diamonds);
		Tap(buy);
		// 150 covers the price of 100; shortfalls of 10 and 30 ask for 001 and 002, and 31 asks
		// for 004.
		if (code == null)
		{
			Assert.Equal(50, DataManager.diamondNum);
			Assert.Equal(1000, PlayerPrefs.GetInt("GoldNum"));
		}
		else Assert.Equal(new[] { code }, Paid);
	}

	[Fact]
	public void DiamondButtonsAskForTheirPackByName()
	{
		// Each button requests the pack matching its name, Buy5 to Buy30 giving 001 to 004 in
		// order.
		foreach (var name in new[] { "Buy5", "Buy10", "Buy20", "Buy30" }) Tap(Add<BtnBuyDiamond>(name));
		Assert.Equal(new[] { "001", "002", "003", "004" }, Paid);
	}
}
