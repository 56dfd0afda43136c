// Stand-ins for the ad and analytics services (Unity Ads, Chartboost, AdMob, Google Analytics): no network here.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isInitialized;
		// With the placeholder game id no ad is ever ready; only a test sets this.
		public static bool ready;
		public static void Initialize(string gameId,bool testMode)=>isInitialized=true;
		public static bool IsReady()=>ready;
		public static void Show()=>ready=false;
	}
}

namespace ChartboostSDK {
	public enum CBLocation { Default }
	public static class Chartboost {
		static HashSet<CBLocation> cached=new();
		public static void cacheInterstitial(CBLocation location)=>cached.Add(location);
		public static bool hasInterstitial(CBLocation location)=>cached.Contains(location);
		public static void showInterstitial(CBLocation location)=>cached.Remove(location);
	}
}

// The AdMob controller on "_Controller": shows only a loaded interstitial, which is then used up.
public class AndroidGoogleAdsExample : MonoBehaviour {
	public bool loaded;
	public int shown;
	public void LoadInterstitialAd()=>loaded=true;
	public void ShowInterstitialAd(){if(loaded){loaded=false; shown++;}}
}

public class GoogleAnalyticsV4 : MonoBehaviour {
	public List<string> screens=new();
	public void LogScreen(string title)=>screens.Add(title);
}
