using UnityEngine;

/// <summary>
/// Shared game data: counts and settings saved in PlayerPrefs, the level being played, and the bridge
/// to the Android activity.
/// </summary>
public static class DataManager {
	public static int diamondNum;
	public static bool BianQiang;
	// Data row of the chosen level (level number minus 1) and the JSON built from it.
	public static int LevelName;
	public static string LevelData;
	public static int HaveGold;
	public static int HaveExp;
	public static int HaveChest;
	// Sale item offered by payment "016": 1-4 equipment, 5 anger, 6 crosses, 7 gold, 8 diamonds.
	public static int DaZhetype;
	static AndroidJavaObject activity;

	public static int ReLiveNum {
		get { return PlayerPrefs.GetInt("ReLiveNum",0); }
	}
	public static int AngerNum {
		get { return PlayerPrefs.GetInt("AngerNum",0); }
	}

	public static void GetDiamond()
	{
		diamondNum=PlayerPrefs.GetInt("DiamondNum",0);
	}
	public static void AddDiamond(int num)
	{
		GetDiamond();
		diamondNum+=num;
		PlayerPrefs.SetInt("DiamondNum",diamondNum);
	}
	public static void AddGold(int num)
	{
		PlayerPrefs.SetInt("GoldNum",PlayerPrefs.GetInt("GoldNum",0)+num);
	}
	public static void AddChestNum(int num)
	{
		PlayerPrefs.SetInt("ChestNum",PlayerPrefs.GetInt("ChestNum",0)+num);
	}
	public static void AddReLiveNum(int num)
	{
		PlayerPrefs.SetInt("ReLiveNum",ReLiveNum+num);
	}
	public static void AddAngerNum(int num)
	{
		PlayerPrefs.SetInt("AngerNum",AngerNum+num);
	}

	// Settings are saved as bool.ToString(): "True" or "False".
	public static void SetVIP(bool isVIP)
	{
		PlayerPrefs.SetString("IsVIP",isVIP.ToString());
	}
	public static bool GetVIP()
	{
		return bool.Parse(PlayerPrefs.GetString("IsVIP","false"));
	}
	public static void SetSound(bool isSound)
	{
		PlayerPrefs.SetString("IsSound",isSound.ToString());
	}
	public static bool GetSound()
	{
		return bool.Parse(PlayerPrefs.GetString("IsSound","true"));
	}
	public static void SetBGMusic(bool isMusic)
	{
		PlayerPrefs.SetString("IsBGMusic",isMusic.ToString());
	}
	public static bool GetBGMusic()
	{
		return bool.Parse(PlayerPrefs.GetString("IsBGMusic","true"));
	}
	// Set to 1 by the guide battle once it is won.
	public static bool getCompletGuide()
	{
		return PlayerPrefs.GetInt("CompletGuide",0)==1;
	}

	public static void CreateJNI()
	{
		AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity=jc.GetStatic<AndroidJavaObject>("currentActivity");
	}
	public static void PlayAndroidMethod(string method,string arg)
	{
		activity.Call(method,arg);
	}
	public static bool GetAndroidBool(string method)
	{
		return activity.Call<bool>(method);
	}
}
