// The start: does the Unity player's part for the first screen. It builds the start screen's objects as its
// scene would, runs Loading, taps it and prints the scene that Loading asked for.
// "dotnet run --project player -- hero" starts as a player whose hero is saved.
using System;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		if (Array.IndexOf(args, "hero") >= 0) PlayerPrefs.SetString("havehero", "yes");

		var loading = new GameObject("Loading");
		loading.AddComponent<Collider>();
		var white = new GameObject("White");
		white.transform.parent = loading.transform;
		white.SetActive(false);
		loading.AddComponent<Loading>().White = white.AddComponent<SpriteRenderer>();

		Host.Run(0.1f);
		loading.SendMessage("OnClick");
		Host.Run(1.5f);
		Console.WriteLine("Loaded scene: " + Application.loadedLevelName);
	}
}
