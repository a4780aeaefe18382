// Stand-in for AdsHandler, the singleton over the ad (AdMob interstitials, Chartboost) and analytics
// services: nothing is fetched or sent; each call prints one line.
using System;

public class AdsHandler
{
	static AdsHandler instance;
	bool interstitialRequested;

	public static AdsHandler Instance {
		get { return instance ?? (instance = new AdsHandler ()); }
	}

	public void InitializeAdmobInterstitial ()
	{
		interstitialRequested = true;
		Console.WriteLine ("interstitial requested");
	}

	// Shows one that was requested, then clears the flag SoundController waits on.
	public void ShowAdmobInterstitial ()
	{
		if (!interstitialRequested)
			return;
		interstitialRequested = false;
		Console.WriteLine ("interstitial shown");
		GameManager.Instance.isAdReady = false;
	}

	public void ShowChartboost ()
	{
		Console.WriteLine ("Chartboost shown");
	}

	public void LogScreenGoogleAnalytic (string screen)
	{
		Console.WriteLine ("analytics screen " + screen);
	}
}
