/*
 * Checks the VIP sign-in panel and button: buying the card with diamonds or a payment request, a
 * reward of 50 diamonds once a day, and the reset after the tenth sign-in. SignIn wires ten day
 * toggles and the dialog objects, then runs a frame so Start marks days already signed.
 */
using System;
using UnityEngine;
using Xunit;

public class VipTests : GameTest
{
	static VIPSign SignIn()
	{
		TellLabelPrefab();
		var v = Add<VIPSign>("vip");
		v.gameObject.tag = "vip";
		v.VipObjects = new UIToggle[10];
		for (int i = 0; i < 10; i++) v.VipObjects[i] = Add<UIToggle>("day" + i);
		v.BtnGet = Add<UIButton>("BtnGet").gameObject;
		v.parent = Go("parent");
		v.BuyDlg = Go("BuyDlg", null, false);
		v.MoneyIcon = Go("MoneyIcon");
		v.BtnBuy = Add<UIButton>("BtnBuy");
		v.BtnCancle = Add<UIButton>("BtnCancle");
		Host.Run(0.1f);
		return v;
	}

	[Fact]
	public void VipIsBoughtThenGives50DiamondsOnceADay()
	{
		Diamonds(150);
		var v = SignIn();
		// Without VIP, get opens the buy dialog. Buying spends 100 of 150, and the first sign-in
		// adds 50, sets the count to 0 and checks day one; a second get that day is refused.
		v.BtnGet.SendMessage("OnClick");
		Assert.True(v.BuyDlg.activeSelf);
		Tap(v.BtnCancle);
		Assert.False(v.BuyDlg.activeSelf);
		v.BtnGet.SendMessage("OnClick");
		Tap(v.BtnBuy);
		Assert.Equal("True", PlayerPrefs.GetString("IsVIP"));
		Assert.False(v.MoneyIcon.activeSelf);
		Assert.Equal(50, DataManager.diamondNum);
		v.BtnGet.SendMessage("OnClick");
		Assert.Equal(100, DataManager.diamondNum);
		Assert.Equal(0, PlayerPrefs.GetInt("VipSignTimes"));
		Assert.True(v.VipObjects[0].value && !v.VipObjects[1].value);
		v.BtnGet.SendMessage("OnClick");
		Assert.Equal("请明天再来", Told(v.parent));
		Assert.Equal(100, DataManager.diamondNum);
	}

	[Fact]
	public void WithoutVipOrDiamondsTheCardIsPaidAndTheTenthSignInResets()
	{
		// VIP with count 9 and a login yesterday shows day ten signed; getting resets the count to
		// -1, drops VIP and, with no diamonds, requests 014.
		DataManager.SetVIP(true);
		PlayerPrefs.SetInt("VipSignTimes", 9);
		PlayerPrefs.SetString("LastVIPLogin", DateTime.Now.AddDays(-1).ToShortDateString());
		var v = SignIn();
		Assert.True(v.VipObjects[9].value);
		Assert.False(v.MoneyIcon.activeSelf);
		v.BtnGet.SendMessage("OnClick");
		Assert.Equal(-1, PlayerPrefs.GetInt("VipSignTimes"));
		Assert.False(DataManager.GetVIP());
		Assert.Equal(new[] { "014" }, Paid);
		Assert.Equal(0, DataManager.diamondNum);
	}

	[Fact]
	public void VipBookButtonOpensTheBookAndResetsAfterTen()
	{
		var btn = Add<BtnVIP>("BtnVIP");
		btn.vipBookCtr = Book();
		PlayerPrefs.SetInt("VipSignTimes", 9);
		DataManager.SetVIP(true);
		// The book button makes the same reset at count 9 and opens the book within 0.3 s.
		Tap(btn);
		Assert.Equal(-1, PlayerPrefs.GetInt("VipSignTimes"));
		Assert.False(DataManager.GetVIP());
		Host.Run(0.3f);
		Assert.True(btn.vipBookCtr.Top.activeSelf);
	}
}
