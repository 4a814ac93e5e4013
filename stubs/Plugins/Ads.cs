// Stand-ins for the ad plug-ins the game calls: AdMob, the ad network helper, Chartboost and Unity
// Ads. They show nothing; each prints what it is asked through EngineHost.Print.
using UnityEngine;

public class AdMob
{
	public static void StartAdMob() { EngineHost.Print("[ad] AdMob banner starts"); }
	public static void StopAdMob() { EngineHost.Print("[ad] AdMob banner stops"); }
	public static void showInterstitial() { EngineHost.Print("[ad] AdMob interstitial"); }
}

public class AdNetwork
{
	public static void loadAdNetwork() { EngineHost.Print("[ad] ad network loads"); }

	// The game's page in the store.
	public static string rateUsLink() { return "market://details?id=" + Constants.GAME_PACKAGE_NAME; }
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name) { this.name = name; }

		public override string ToString() { return name; }
	}

	public class CBExternal
	{
		public static void showInterstitial(CBLocation location) { EngineHost.Print("[ad] Chartboost interstitial at " + location); }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
			EngineHost.Print("[ad] Unity Ads starts for " + appId);
		}

		public static bool isReady() { return initialized; }
		public static void Show() { EngineHost.Print("[ad] Unity Ads video"); }
	}
}
