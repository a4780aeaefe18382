// Stand-in for Unity Ads (UnityEngine.Advertisements), the ad service: nothing is fetched; a video
// shown prints one line.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported {
			get { return true; }
		}

		public static void Initialize (string gameId)
		{
			initialized = true;
		}

		public static bool IsReady ()
		{
			return initialized;
		}

		public static void Show ()
		{
			Console.WriteLine ("Unity Ads video shown");
		}
	}
}
