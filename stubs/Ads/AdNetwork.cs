// Stand-in for the ad network: no ad is ever there to show, so every request answers no fill;
// only a test may give it ads (TestFill). Shown ads have no screen: they close at once.
using System;

namespace Ads
{
	public enum AdType { Banner, Interstitial, RewardedVideo }

	public static class AdNetwork
	{
		/// <summary>The one test hook: while true, requests are filled. Nothing else sets it.</summary>
		public static bool TestFill;

		static readonly bool[] sLoaded = new bool[3];

		/// <summary>Asks for an ad of this kind; true when one was filled and is loaded.</summary>
		public static bool Request(AdType aType)
		{
			sLoaded[(int)aType] = TestFill;
			return sLoaded[(int)aType];
		}

		public static bool IsLoaded(AdType aType) { return sLoaded[(int)aType]; }

		/// <summary>Shows a loaded ad and uses it up; false when none was loaded. A banner stays up until Hide.</summary>
		public static bool Show(AdType aType)
		{
			if (!sLoaded[(int)aType]) return false;
			sLoaded[(int)aType] = false;
			Console.WriteLine("[Ads] shown " + aType);
			return true;
		}

		public static void Hide(AdType aType)
		{
			Console.WriteLine("[Ads] hidden " + aType);
		}

		public static void ShowTestSuite()
		{
			Console.WriteLine("[Ads] test suite: no ad sources");
		}
	}
}
