/*
 * Turns a payment-result code string into in-game rewards and logs each paid order to a server.
 * ReceivePayMessage compares msg against fixed codes "001" to "016". Every matching purchase
 * branch first starts the SaveMoney coroutine to post an order form to OrderUrl, then reports the
 * amount through GA.Pay, then grants the reward through DataManager statics or through scene
 * objects found by tag. The codes "pause" and "resume" only change Time.timeScale. Any other
 * string does nothing.
 */
using UnityEngine;
using System.Collections;
using Umeng;

public class PayScript : MonoBehaviour
{
    /// <summary>
    /// Holds the request from the latest SaveMoney call; each new order post replaces it.
    /// </summary>
    private WWW www;
    // Where each completed payment's order is posted.
    public string OrderUrl = "http://203.0.113.10:4321/callback.ashx";

    void Start()
    {
    }

    void Update()
    {
    }

  /// <summary>
  /// 支付完成后，接收支付的消息
  /// </summary>
  /// <param name="msg"></param>
  public void ReceivePayMessage(string msg)
  {
      // Codes 001 to 004 sell diamonds. The amount and reward pairs are 5 to 50, 10 to 110, 20 to
      // 240 and 30 to 390, and in each branch the string amount sent to SaveMoney equals the
      // number given to GA.Pay.
      if (msg == "001")
      {
          // The device's unique identifier is sent as UserId, and the message code is sent as
          // OrderId. Two purchases of the same item therefore post the same ids and differ only in
          // PayDate, which is local time in the current culture's default format.
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "5", System.DateTime.Now.ToString(), "001", "37wan"));
          GA.Pay(5, GA.PaySource.移动, "50个钻石", 1, 0.1);
          DataManager.GetDiamond();
          DataManager.AddDiamond(50);
      }
      else if (msg == "002")
      {
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "10", System.DateTime.Now.ToString(), "002", "37wan"));
          GA.Pay(10, GA.PaySource.移动, "110个钻石", 1, 0.1);
          DataManager.GetDiamond();
          DataManager.AddDiamond(110);
      }
      else if (msg == "003")
      {
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "20", System.DateTime.Now.ToString(), "003", "37wan"));
          GA.Pay(20, GA.PaySource.移动, "240个钻石", 1, 0.1);
          DataManager.GetDiamond();
          DataManager.AddDiamond(240);
      }
      else if (msg == "004")
      {
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "30", System.DateTime.Now.ToString(), "004", "37wan"));
          GA.Pay(30, GA.PaySource.移动, "390个钻石", 1, 0.1);
          DataManager.GetDiamond();
          DataManager.AddDiamond(390);
      }
      else if (msg == "005")
      {
          // Codes 005 to 008 all cost 15 and call AddEquip with a second argument of 5 and a first
          // argument of 1, 3, 2 and 4 in that order. The equipment is granted only if an object
          // tagged "EquipToggle" exists, while the order is posted either way.
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "15", System.DateTime.Now.ToString(), "005", "37wan"));
          GA.Pay(15, GA.PaySource.移动, 150);
          if (GameObject.FindGameObjectWithTag("EquipToggle") != null)
          {
              GameObject.FindGameObjectWithTag("EquipToggle").GetComponent<EquipToggle>().AddEquip(1, 5);
          }
          // Closes the shop book, but only when an object tagged "shopbuy" is present.
          if (GameObject.FindGameObjectWithTag("shopbuy") != null)
          {
              GameObject.FindGameObjectWithTag("shopbuy").GetComponent<BookCtr>().BackOnClick();
          }
      }
      else if (msg == "006")
      {
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "15", System.DateTime.Now.ToString(), "006", "37wan"));
          GA.Pay(15, GA.PaySource.移动, 150);
          if (GameObject.FindGameObjectWithTag("EquipToggle") != null)
          {
              GameObject.FindGameObjectWithTag("EquipToggle").GetComponent<EquipToggle>().AddEquip(3, 5);
          }
          if (GameObject.FindGameObjectWithTag("shopbuy") != null)
          {
              GameObject.FindGameObjectWithTag("shopbuy").GetComponent<BookCtr>().BackOnClick();
          }
      }
      else if (msg == "007")
      {
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "15", System.DateTime.Now.ToString(), "007", "37wan"));
          GA.Pay(15, GA.PaySource.移动, 150);
          if (GameObject.FindGameObjectWithTag("EquipToggle") != null)
          {
              GameObject.FindGameObjectWithTag("EquipToggle").GetComponent<EquipToggle>().AddEquip(2, 5);
          }
          if (GameObject.FindGameObjectWithTag("shopbuy") != null)
          {
              GameObject.FindGameObjectWithTag("shopbuy").GetComponent<BookCtr>().BackOnClick();
          }

      }
      else if (msg == "008")
      {
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "15", System.DateTime.Now.ToString(), "008", "37wan"));
          GA.Pay(15, GA.PaySource.移动, 150);
          if (GameObject.FindGameObjectWithTag("EquipToggle") != null)
          {
              GameObject.FindGameObjectWithTag("EquipToggle").GetComponent<EquipToggle>().AddEquip(4, 5);
          }
          if (GameObject.FindGameObjectWithTag("shopbuy") != null)
          {
              GameObject.FindGameObjectWithTag("shopbuy").GetComponent<BookCtr>().BackOnClick();
          }
      }
      else if (msg == "009")
      {
          //购买宝箱
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "5", System.DateTime.Now.ToString(), "009", "37wan"));
          GA.Pay(5, GA.PaySource.移动, "10个宝箱", 1, 0.5);
          // Adds 10 chests directly, with no scene object involved.
          DataManager.AddChestNum(10);
      }
      else if (msg == "010")
      {
          // 购买体力
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "5", System.DateTime.Now.ToString(), "010", "37wan"));
          GA.Pay(5, GA.PaySource.移动, "购买体力", 1, 5);
          // Energy lives in PlayerPrefs under the key "EneryNum", spelled as here, which the level
          // and world screens also read. This refills it to 20, the maximum those screens show in
          // their "n/20" labels.
          PlayerPrefs.SetInt("EneryNum", 20);
          if (GameObject.FindGameObjectWithTag("EneryLabel") != null)
          {
              GameObject.FindGameObjectWithTag("EneryLabel").GetComponent<UILabel>().text = "20/20";
          }
      }
      else if (msg == "011")
      {
          // 战斗中复活
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "5", System.DateTime.Now.ToString(), "011", "37wan"));
          GA.Pay(5, GA.PaySource.移动, "战斗中复活", 1, 5 );
          // The revive happens only if the "FailedButtom" object exists, so a purchase made with
          // no failure screen open grants nothing.
          if (GameObject.FindGameObjectWithTag("FailedButtom") != null)
          {
              GameObject.FindGameObjectWithTag("FailedButtom").GetComponent<FallingFaild>().PayFuhuo();
          }
      }
      else if (msg == "012")
      {
          // 战斗中增加怒气
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "3", System.DateTime.Now.ToString(), "012", "37wan"));
          GA.Pay(3, GA.PaySource.移动, "战斗中怒气", 1, 3);

          // If the pause book's Top panel is showing, the game resumes and PayBuyAnger runs.
          // Otherwise the game resumes and AddAnger(100) is applied. BtnResumeClick runs first in
          // both cases.
          if (Camera.main.GetComponent<GameCtrl>() != null)
          {
              if (Camera.main.GetComponent<GameCtrl>().PauseBook.Top.activeSelf)
              {
                  Camera.main.GetComponent<GameCtrl>().BtnResumeClick();
                  Camera.main.GetComponent<GameCtrl>().PayBuyAnger();
              }
              else
              {
                  Camera.main.GetComponent<GameCtrl>().BtnResumeClick();
                 Camera.main.GetComponent<GameCtrl>().AddAnger(100);
              }
          }
      }
      else if (msg == "013")
      {
          // 战斗中加血
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "3", System.DateTime.Now.ToString(), "013", "37wan"));
          GA.Pay(3, GA.PaySource.移动, "战斗中加血", 1, 3);
          if (Camera.main.GetComponent<GameCtrl>() != null)
          {
              // Heals the hero fully, provided the main camera carries a GameCtrl.
              Camera.main.GetComponent<GameCtrl>().hero.Cure("full");
          }
      }
      else if (msg == "014")
      {
          // 购买VIP
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "10", System.DateTime.Now.ToString(), "014", "37wan"));
          GA.Pay(10, GA.PaySource.移动, "购买VIP卡", 1, 10);

          // Both the tagged object and its VIPSign are checked before HideMoney is called. The VIP
          // flag on the next lines is saved even when neither is found.
          if (GameObject.FindGameObjectWithTag("vip") != null && null != GameObject.FindGameObjectWithTag("vip").GetComponent<VIPSign>())
          {
              GameObject.FindGameObjectWithTag("vip").GetComponent<VIPSign>().HideMoney();
          }
          DataManager.SetVIP(true);
      }
      else if (msg == "015")
      {
          //新手礼包
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "10", System.DateTime.Now.ToString(), "015", "37wan"));
          GA.Pay(10, GA.PaySource.移动, "新手礼包", 1, 10);
          if (GameObject.FindGameObjectWithTag("EquipToggle") != null)
          {
              GameObject.FindGameObjectWithTag("EquipToggle").GetComponent<EquipToggle>().AddEquip(1, 4);
          }
          DataManager.AddReLiveNum(2);
          DataManager.AddAngerNum(2);
          // Stores the "buygift" flag as 1 and hides the "Gift" object so the starter pack is not
          // shown again.
          PlayerPrefs.SetInt("buygift", 1);
          if (GameObject.FindGameObjectWithTag("Gift") != null)
          {
              GameObject.FindGameObjectWithTag("Gift").SetActive(false);
          }
      }
      else if (msg == "016")
      {
          //促销
          StartCoroutine(SaveMoney(SystemInfo.deviceUniqueIdentifier, "37wan", "15", System.DateTime.Now.ToString(), "016", "37wan"));
          GA.Pay(15, GA.PaySource.移动, "打折促销", 1, 15);
          // DaZhetype picks the promotion reward. Values 1 to 4 buy five of an item from the
          // weapon, armor, shield or spirit list, with list index 1 to 4. 5 adds 10 anger and 6
          // adds 6 revives, each refreshing its tagged label. 7 adds 60000 gold and 8 adds 300
          // diamonds. Any other value grants nothing, although the order has already been posted
          // and reported.
          switch (DataManager.DaZhetype)
          {
              case 1:
                  EquipCtr e = new EquipCtr();
                  e.BuyEquip("WeaopnList", 1, 5);
                  break;
              case 2:
                  EquipCtr e1 = new EquipCtr();
                  e1.BuyEquip("ArmorList", 2, 5);
                  break;
              case 3:
                  EquipCtr e2 = new EquipCtr();
                  e2.BuyEquip("ShielList", 3, 5);
                  break;
              case 4:
                  EquipCtr e3 = new EquipCtr();
                  e3.BuyEquip("SpiritList", 4, 5);
                  break;
              case 5:
                  DataManager.AddAngerNum(10);
                  if (GameObject.FindGameObjectWithTag("AngerText") != null)
                  {
                      GameObject.FindGameObjectWithTag("AngerText").GetComponent<UILabel>().text = DataManager.AngerNum.ToString();
                  }
                  break;
              case 6:
                  DataManager.AddReLiveNum(6);
                  if (GameObject.FindGameObjectWithTag("FuhuoText") != null)
                  {
                      GameObject.FindGameObjectWithTag("FuhuoText").GetComponent<UILabel>().text = DataManager.ReLiveNum.ToString();
                  }
                  break;
              case 7:
                  DataManager.AddGold(60000);
                  break;
              case 8:
                  DataManager.AddDiamond(300);
                  break;
              default:
                  break;
          }
      }
      else if (msg == "resume")
      {
          // Restores normal speed only when it differs from 1.
          if (Time.timeScale != 1)
          {
              Time.timeScale = 1;
          }
      }
      else if (msg == "pause")
      {
          // Pause uses a tiny non-zero time scale rather than 0.
          Time.timeScale = 0.00001f;
      }

  }
  IEnumerator SaveMoney(string UserId, string ChannelCode, string Amount, string PayDate, string OrderId, string PayCode)
  {
      WWWForm data = new WWWForm();
      data.AddField("type", "order");
      data.AddField("UserId", UserId);
      data.AddField("ChannelCode", ChannelCode);
      data.AddField("Amount", Amount);
      data.AddField("PayDate", PayDate);
      data.AddField("OrderId", OrderId);
      data.AddField("PayCode", PayCode);
      www = new WWW(OrderUrl, data);
      // Yielding the WWW object suspends the coroutine until the request completes.
      yield return www;
  }
}
