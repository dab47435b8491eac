// Stand-in for the game's Android activity and its billing SDK (not the device, nor the SDK): the Java bridge
// hands it calls by method name. A payment is recorded and answered unpaid: it never calls the game back.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidActivity
{
	/// <summary>The payment codes asked for, oldest first.</summary>
	public static readonly List<string> Payments = new List<string>();

	/// <summary>The device's sound setting.</summary>
	public static bool Sound = true;

	public static void Pay(string code)
	{
		Payments.Add(code);
		Debug.Log("Pay " + code + ": unpaid");
	}

	public static bool GetSound() { return Sound; }
}
