// Stand-ins for the ad and analytics SDKs the scripts call (Unity Ads, the Pelderix ad SDK,
// Chartboost, Flurry), which no registry serves. No ad network can be reached here: no ad is ever
// ready or served, and each call prints one line of what was asked.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string appId, bool testMode)
		{
			Debug.Log ("Unity Ads: Initialize " + appId);
		}

		public static bool isReady ()
		{
			return false;
		}

		public static void Show ()
		{
			Debug.Log ("Unity Ads: Show");
		}
	}
}

namespace PelderixAdSdk
{
	public interface IuserInIcentivizedCallback
	{
		void incentivizeUsers ();
	}

	public abstract class PELDERIXNetworkHandlerDelegate : MonoBehaviour
	{
		public abstract void NetworkCallFailure (string errorMsg);

		public abstract void NetworkCallSuccess (string data);
	}

	public class NetworkHandler
	{
		public readonly PELDERIXNetworkHandlerDelegate handlerDelegate;

		public NetworkHandler (PELDERIXNetworkHandlerDelegate handlerDelegate)
		{
			this.handlerDelegate = handlerDelegate;
		}
	}

	public static class MelrovikAds
	{
		public const int BannerTopLeftPosition = 0;
		public const int ScreenOrientation_Landscape = 0;
		public static bool melrovikAdsSdk_initialized;

		static void Say (string call)
		{
			Debug.Log ("MelrovikAds: " + call);
		}

		// The ad server can't be reached here, so the handler always hears of a failure.
		public static void setConfig (bool debug, string packageName, string appName, string version, NetworkHandler handler, int orientation)
		{
			Say ("setConfig " + packageName);
			handler.handlerDelegate.NetworkCallFailure ("no ad server here");
		}

		public static void init (string config)
		{
			melrovikAdsSdk_initialized = true;
			Say ("init");
		}

		public static void getBanner (string screen, int position, bool show)
		{
			Say ("getBanner " + screen);
		}

		public static void logScreen (string screen)
		{
			Say ("logScreen " + screen);
		}

		public static void getInterestitial (string screen)
		{
			Say ("getInterestitial " + screen);
		}

		public static void getExitAd (string screen)
		{
			Say ("getExitAd " + screen);
		}

		// No video is served here, so the callback is never rewarded.
		public static void showVideoAd (IuserInIcentivizedCallback callback)
		{
			Say ("showVideoAd");
		}

		public static void onApplicationQuit ()
		{
			Say ("onApplicationQuit");
		}

		public static void onApplicationPause (bool isPaused)
		{
			Say ("onApplicationPause " + isPaused);
		}

		public static void onApplicationResume ()
		{
			Say ("onApplicationResume");
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class CBExternal
	{
		public static void showInterstitial (CBLocation location)
		{
			Debug.Log ("Chartboost: showInterstitial");
		}
	}
}

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent ();

	public void logEvent (string eventName)
	{
		Debug.Log ("Flurry: " + eventName);
	}
}
