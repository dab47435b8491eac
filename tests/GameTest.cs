using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, as after the start screen made the Java bridge.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		DataManager.diamondNum = 0;
		DataManager.LevelName = 0;
		DataManager.LevelData = null;
		DataManager.CreateJNI();
	}

	protected static List<string> Paid => AndroidActivity.Payments;

	protected static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	protected static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Go(name, parent, active).AddComponent<T>();
	}

	protected static void Tap(Component c) { c.gameObject.SendMessage("OnClick"); }

	protected static void Diamonds(int n)
	{
		DataManager.AddDiamond(n - PlayerPrefs.GetInt("DiamondNum", 0));
	}

	/// <summary>A book panel with its six frames, its content and the refill offer's icon and text.</summary>
	protected static BookCtr Book(string tag = "Untagged")
	{
		var b = Add<BookCtr>("Book");
		b.gameObject.tag = tag;
		foreach (var f in typeof(BookCtr).GetFields())
			if (f.FieldType == typeof(GameObject) && f.Name != "Btn" && f.Name != "Panel") f.SetValue(b, Go(f.Name, b.gameObject, false));
		Add<UISprite>("Iocn", b.Body);
		Add<UILabel>("AboutLabel", b.Body);
		return b;
	}

	protected static UILabel BookText(BookCtr b) { return b.Body.transform.FindChild("AboutLabel").GetComponent<UILabel>(); }
	protected static UISprite BookIcon(BookCtr b) { return b.Body.transform.FindChild("Iocn").GetComponent<UISprite>(); }

	protected static void TellLabelPrefab() { Host.AddPrefab("Prefabs/TellLabel", Go("TellLabel").AddComponent<UILabel>().gameObject); }

	protected static string Told(GameObject parent) { return parent.transform.FindChild("TellLabel(Clone)").GetComponent<UILabel>().text; }

	/// <summary>PayScript with its order address on this machine, where nothing listens unless a test does.</summary>
	protected static PayScript PayScript(string orderUrl = "http://127.0.0.1:9/callback.ashx")
	{
		var pay = Add<PayScript>("PayObj");
		pay.OrderUrl = orderUrl;
		return pay;
	}
}
