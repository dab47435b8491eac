/*
 * Runs a daily VIP sign-in panel. Start wires the NGUI buttons and ticks one toggle for each
 * sign-in stored in PlayerPrefs. A get click first reads the "IsVIP" flag; without it, the panel
 * opens the 100-diamond buy dialog or, if diamonds are short, calls DataManager's "Pay" method,
 * and stops there. With the flag, CanGet allows one claim per calendar day, and GetReward adds 50
 * diamonds and advances the count. The PlayerPrefs keys "VipSignTimes", "IsVIP" and "LastVIPLogin"
 * carry this state between sessions.
 */
using UnityEngine;
using System;

public class VIPSign : MonoBehaviour
{
    public UIToggle[] VipObjects;
    public GameObject BtnGet;
    int signTimes;
    public GameObject parent;
    public GameObject BuyDlg;
    public GameObject MoneyIcon;
    public UIButton BtnBuy;
    public UIButton BtnCancle;
    /// <summary>
    /// "VipSignTimes" holds the sign-in count minus one, so the default -1 means no sign-ins yet.
    /// </summary>
    int signDefTimes=-1;
	// Use this for initialization
	void Start () {
        string vip = PlayerPrefs.GetString("IsVIP", "false");
        Debug.Log(vip);
        if (vip == "True")
        {
            MoneyIcon.SetActive(false);
        }
		    EventDelegate.Add(BtnGet.GetComponent<UIButton>().onClick,BtnGetClick);
            EventDelegate.Add(BtnBuy.onClick, Btnuy);
            EventDelegate.Add(BtnCancle.onClick, BtnBuyCancle);
            signDefTimes = PlayerPrefs.GetInt("VipSignTimes", -1);
            // For example, a stored 2 gives 3 ticked toggles, so VipObjects needs at least that
            // many entries.
            signTimes = signDefTimes+1;
            for(int i=0;i<signTimes;i++)
            {
                VipObjects[i].value = true;
            }
	}

    void BtnBuyCancle()
    {
        BuyDlg.SetActive(false);
    }
    void Btnuy()
    {
        DataManager.AddDiamond(-100);
                    MoneyIcon.SetActive(false);
                    DataManager.SetVIP(true);
                    BuyDlg.SetActive(false);
    }
    public void HideMoney()
    {
        MoneyIcon.SetActive(false);
        BuyDlg.SetActive(false);
    }

    void BtnGetClick()
    {
        int signTimes = PlayerPrefs.GetInt("VipSignTimes", -1);
        int newsignTimes = signTimes + 1;
        //签到满10次
        if (newsignTimes >= 10)
        {
            // The count and the VIP flag are reset here, so the re-read below sees "false" and the
            // player is sent to buy again.
            PlayerPrefs.SetInt("VipSignTimes", -1);
            PlayerPrefs.SetString("IsVIP", "false");
            string vip = PlayerPrefs.GetString("IsVIP", "false");
            if (vip == "false")
            {
                if (DataManager.diamondNum >= 100)
                {
                    BuyDlg.SetActive(true);
                }
                else
                {
                    DataManager.PlayAndroidMethod("Pay", "014");
                }
                return;
            }
        }
        else
        {
            string vip = PlayerPrefs.GetString("IsVIP", "false");
            if (vip == "false")
            {
                if (DataManager.diamondNum >= 100)
                {
                    BuyDlg.SetActive(true);
                }
                else
                {
                    DataManager.PlayAndroidMethod("Pay", "014");
                }
                return;
            }
        }
        if (CanGet())
        {
            GetReward();
        }  
        else
        {
            GameObject prefab = Resources.Load("Prefabs/TellLabel") as GameObject;
            prefab.GetComponent<UILabel>().text = "请明天再来";
            prefab.GetComponent<UILabel>().depth = 100;
            NGUITools.AddChild(parent, prefab).transform.localPosition = new Vector3(0, -20);
            Debug.Log("已经领取");
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    private bool CanGet()
    {
        // A missing date defaults to yesterday, so the first claim is allowed.
        string lastGiveTime = PlayerPrefs.GetString("LastVIPLogin", DateTime.Now.AddDays(-1).ToShortDateString());
        DateTime lastDay = DateTime.Parse(lastGiveTime);
        DateTime thisDay = DateTime.Parse(DateTime.Now.ToShortDateString());
        lastDay = lastDay.AddMinutes(-1);
        Debug.Log(lastGiveTime);
        Debug.Log(lastDay);
        // Both dates fall on midnight. A claim yesterday gives 1 day 1 minute, so Days is 1; a
        // claim today gives 1 minute, so Days is 0.
        TimeSpan days = thisDay - lastDay;
        Debug.Log(days.Days);
        if (days.Days >= 1)
        {
            // Saving today's date here makes a second call on the same day return false.
            lastGiveTime = DateTime.Now.ToShortDateString();
            PlayerPrefs.SetString("LastVIPLogin", lastGiveTime);
            return true;
        }
        
        return false;
    }

    private void GetReward()
    {
        signDefTimes = PlayerPrefs.GetInt("VipSignTimes", -1);
        signTimes = signDefTimes+1;
        Give();
        signTimes++;
        for (int i = 0; i < signTimes; i++)
        {
            VipObjects[i].value = true;
        }
        // For example, a stored -1 gives signTimes 0, which becomes 1 after the claim; one toggle
        // is ticked and 0 is stored.
        PlayerPrefs.SetInt("VipSignTimes", signTimes-1);
    }
    private void Give()
    {
        DataManager.GetDiamond();
        DataManager.AddDiamond(50);
    }
}
