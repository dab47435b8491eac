/*
 * Checks how PayScript.ReceivePayMessage turns a payment code into goods. One test runs a local
 * HttpListener and reads the order form posted after a diamond purchase. The others place tagged
 * objects for the results to update, then assert diamonds, PlayerPrefs keys, labels and time
 * scale. Codes go in sequence on one scene, so later asserts include totals left by earlier codes.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Web;
using UnityEngine;
using Xunit;

public class PayTests : GameTest
{
	[Fact]
	public void DiamondPaymentPostsTheOrderToTheOrderAddressAndAdds50Diamonds()
	{
		// Port 0 lets the system choose a free port, which is released so HttpListener can bind
		// it; the context is requested before paying so the post is not missed.
		var port = new TcpListener(IPAddress.Loopback, 0);
		port.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
		port.Stop();
		using var listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		var context = listener.GetContextAsync();
		// Code 001 adds 50 to the 10 set here, giving 60, and logs a pay event with amount 5.
		Diamonds(10);
		PayScript(url + "callback.ashx").ReceivePayMessage("001");
		Assert.Equal(60, DataManager.diamondNum);
		Assert.Contains("Pay 5 移动 50个钻石 x1 at 0.1", Umeng.GA.Events);
		// Waits up to ten seconds for the post, then closes the response after reading the
		// URL-encoded form body.
		Assert.True(context.Wait(10000));
		var request = context.Result.Request;
		var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
		context.Result.Response.Close();
		Assert.Equal("/callback.ashx", request.Url.AbsolutePath);
		Assert.Equal("order", form["type"]);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, form["UserId"]);
		Assert.Equal("37wan", form["ChannelCode"]);
		Assert.Equal("5", form["Amount"]);
		Assert.NotEmpty(form["PayDate"]);
		Assert.Equal("001", form["OrderId"]);
		Assert.Equal("37wan", form["PayCode"]);
	}

	[Fact]
	public void PaymentResultsGiveWhatWasBought()
	{
		var pay = PayScript();
		Go("EquipToggle", null, true, "EquipToggle").AddComponent<EquipToggle>();
		var energy = Add<UILabel>("energy");
		energy.gameObject.tag = "EneryLabel";
		var gift = Go("Gift", null, true, "Gift");
		var anger = Add<UILabel>("anger"); anger.gameObject.tag = "AngerText";
		var fuhuo = Add<UILabel>("fuhuo"); fuhuo.gameObject.tag = "FuhuoText";
		var vip = Go("vip", null, true, "vip").AddComponent<VIPSign>();
		vip.MoneyIcon = Go("MoneyIcon"); vip.BuyDlg = Go("BuyDlg");
		// Starting from 0, code 002 gives 110, 003 adds 240 for 350, and 004 adds 390 for 740.
		string[] gains = { "002", "003", "004" };
		int[] diamonds = { 110, 350, 740 };
		for (int i = 0; i < 3; i++) { pay.ReceivePayMessage(gains[i]); Assert.Equal(diamonds[i], DataManager.diamondNum); }
		// 009 gives 10 chests; 010 refills energy to 20 and updates the label tagged EneryLabel.
		pay.ReceivePayMessage("009");
		Assert.Equal(10, PlayerPrefs.GetInt("ChestNum"));
		PlayerPrefs.SetInt("EneryNum", 0);
		pay.ReceivePayMessage("010");
		Assert.Equal(20, PlayerPrefs.GetInt("EneryNum"));
		Assert.Equal("20/20", energy.text);
		// 014 grants VIP and hides the sign panel's money icon and buy dialog.
		pay.ReceivePayMessage("014");
		Assert.True(DataManager.GetVIP());
		Assert.False(vip.MoneyIcon.activeSelf || vip.BuyDlg.activeSelf);
		// 015 is the gift: weapon eq14, 2 revives, 2 anger, buygift set to 1, and the Gift object
		// hidden.
		pay.ReceivePayMessage("015");
		Assert.Equal("eq14", PlayerPrefs.GetString("WeaopnList"));
		Assert.Equal(2, DataManager.ReLiveNum);
		Assert.Equal(2, DataManager.AngerNum);
		Assert.Equal(1, PlayerPrefs.GetInt("buygift"));
		Assert.False(gift.activeSelf);
		// 016 is sent once for each DaZhetype from 1 to 8. Over the eight it adds eq15, eq25, eq35
		// and eq45, raises anger from 2 to 12 and revives from 2 to 8, gives 60000 gold, and adds
		// 300 diamonds for 1040.
		for (DataManager.DaZhetype = 1; DataManager.DaZhetype <= 8; DataManager.DaZhetype++) pay.ReceivePayMessage("016");
		Assert.Equal("eq14,eq15", PlayerPrefs.GetString("WeaopnList"));
		Assert.Equal("eq25", PlayerPrefs.GetString("ArmorList"));
		Assert.Equal("eq35", PlayerPrefs.GetString("ShielList"));
		Assert.Equal("eq45", PlayerPrefs.GetString("SpiritList"));
		Assert.Equal("12", anger.text);
		Assert.Equal("8", fuhuo.text);
		Assert.Equal(60000, PlayerPrefs.GetInt("GoldNum"));
		Assert.Equal(1040, DataManager.diamondNum);
		// pause sets time scale to 0.00001, not 0; resume restores 1.
		pay.ReceivePayMessage("pause");
		Assert.Equal(0.00001f, Time.timeScale);
		pay.ReceivePayMessage("resume");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void BattlePaymentsReviveFillAngerAndHeal()
	{
		// Battle results reach a GameCtrl tagged MainCamera and a FallingFaild tagged
		// FailedButtom.
		var pay = PayScript();
		var ctrl = Go("Main Camera", null, true, "MainCamera").AddComponent<GameCtrl>();
		ctrl.gameObject.AddComponent<Camera>();
		ctrl.PauseBook = Book();
		ctrl.hero = Add<HeroCtr>("hero");
		ctrl.maxAnger = 150;
		var failed = Go("FailedButtom", null, true, "FailedButtom").AddComponent<FallingFaild>();
		failed.FailedPanel = Go("FailedPanel");
		ctrl.hero.health = 0;
		// 011 heals a dead hero to max health and hides the failed panel; 013 heals a wounded hero
		// to max.
		pay.ReceivePayMessage("011");
		Assert.Equal(ctrl.hero.maxHealth, ctrl.hero.health);
		Assert.False(failed.FailedPanel.activeSelf);
		ctrl.hero.health = 10;
		pay.ReceivePayMessage("013");
		Assert.Equal(ctrl.hero.maxHealth, ctrl.hero.health);
		// 012 adds 100 anger capped at maxAnger: 0 becomes 100, and 100 + 100 is capped at 150.
		pay.ReceivePayMessage("012");
		Assert.Equal(100, ctrl.anger);
		pay.ReceivePayMessage("012");
		Assert.Equal(150, ctrl.anger);
		ctrl.anger = 0;
		// With the pause book open and time slowed, 012 still fills anger, closes the book and
		// restores time scale 1.
		ctrl.PauseBook.Top.SetActive(true);
		Time.timeScale = 0.00001f;
		pay.ReceivePayMessage("012");
		Assert.Equal(150, ctrl.anger);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ctrl.PauseBook.Top.activeSelf);
	}
}
