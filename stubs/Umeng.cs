// Stand-in for the Umeng analytics service and its plug-in (not Umeng itself): it keeps the events it is given
// and logs them once logging is enabled; nothing is sent anywhere.
using System.Collections.Generic;

namespace Umeng
{
	public static class GA
	{
		public enum PaySource { 移动 }

		/// <summary>The events given so far, oldest first.</summary>
		public static readonly List<string> Events = new List<string>();

		public static void StartLevel(string level) { Record("StartLevel " + level); }
		public static void FinishLevel(string level) { Record("FinishLevel " + level); }

		public static void Pay(double cash, PaySource source, string item, int amount, double price)
		{
			Record("Pay " + cash + " " + source + " " + item + " x" + amount + " at " + price);
		}

		public static void Pay(double cash, PaySource source, double coin)
		{
			Record("Pay " + cash + " " + source + " coin " + coin);
		}

		internal static void Record(string e)
		{
			Events.Add(e);
			if (Analytics.logEnabled) UnityEngine.Debug.Log("Umeng: " + e);
		}
	}

	public static class Analytics
	{
		internal static bool logEnabled;
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { GA.Record("Start " + appKey + " " + channelId); }
		public static void SetLogEnabled(bool value) { logEnabled = value; }
	}
}
