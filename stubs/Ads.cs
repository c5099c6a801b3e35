// Stand-ins for the ad SDKs (Unity Ads, Heyzap, and the AdMob components Interstitial and
// AdmobBanner): no ad network is reached, and each ad shown is a printed line.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;
		public static void Initialize(string gameId) => ready = true;
		/// <summary>
		/// In this stub, IsReady is true as soon as Initialize has run. Unity Ads instead
		/// initializes and loads an ad asynchronously over the network.
		/// </summary>
		public static bool IsReady() => ready;
		public static void Show() => Console.WriteLine("ad: Unity ad");
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 1;
		public static void Start(string publisherId, int flags) { }
	}

	public static class HZVideoAd
	{
		static bool available;
		internal static void Clear() => available = false;
		public static void fetch() => available = true;
		public static bool isAvailable() => available;
		public static void show()
		{
			Console.WriteLine("ad: Heyzap video");
			available = false;
		}
	}

	public static class HZInterstitialAd
	{
		public static void show() => Console.WriteLine("ad: Heyzap interstitial");
	}
}

public class Interstitial : MonoBehaviour
{
	public bool loaded;
	public void RequestInterstitial() => loaded = true;
	public void ShowAdmobInter()
	{
		if (!loaded) return;
		Console.WriteLine("ad: AdMob interstitial");
		loaded = false;
	}
}

public class AdmobBanner : MonoBehaviour
{
	public bool showing;
	public void ShowAdmobBanner() => Banner(true);
	public void HideAdmobBanner() => Banner(false);
	void Banner(bool show)
	{
		showing = show;
		Console.WriteLine("ad: AdMob banner " + (show ? "shown" : "hidden"));
	}
}
