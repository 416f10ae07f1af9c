using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class Ads : MonoBehaviour 
{
	private BannerView bannerView;
	private bool bannerHiden = false;
	private InterstitialAd interstitial;
	public int numeroReloads;
	private int intentosReload;
	public bool enInterstitial;
	public bool justReload;

	public bool isTablet;
	private bool pedido;

	/// <summary>
	/// Creates the banner once. An interstitial with no request pending is thrown away and
	/// requested again. Counts each call towards the next interstitial.
	/// </summary>
	public void Iniciar()
	{
		 
		if(bannerView == null)
		{
			RequestBanner();
		}

		if(!pedido)
		{
			if(interstitial != null)
			{
				interstitial.Destroy();
				interstitial = null;
				GC.Collect();
			}
		}

		if(interstitial == null || !interstitial.IsLoaded())
		{
			if(!pedido)
			{
				RequestInterstitial();
			}
		}
		// ShowInterstitial compares this counter against intentosReload.
		numeroReloads++;
	}

	public void HideBanner()
	{
		if(bannerView != null)
		{
			if(!bannerHiden)
			{
				bannerView.Hide();
				bannerHiden = true;
			}
		}
	}


	public void ShowBanner()
	{
		if(bannerView != null)
		{
			if(bannerHiden)
			{
				bannerView.Show();
				bannerHiden = false;
			}
		}
	}

	/// <summary>
	/// The banner starts hidden. ShowBanner must be called to make it visible.
	/// </summary>
	public void RequestBanner()
	{
		
		string adUnitId = "ca-app-pub-0000000000000000/BANNER_AD_UNIT_ID";
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

		// Called when an ad request has successfully loaded.
		bannerView.AdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		bannerView.AdOpened += HandleAdOpened;
		// Called when the user returned from the app after an ad click.
		bannerView.AdClosing += HandleAdClosing;
		// Called when the ad click caused the user to leave the application.
		bannerView.AdClosed += HandleAdClosed;
		// Called when the user will leave the app.
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// Load the banner with the request.
		bannerView.LoadAd(createAdRequest());

		// The flag is set along with Hide so that ShowBanner and HideBanner stay in step with what
		// is on screen.
		bannerHiden = true;
		bannerView.Hide();
	}

	public void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);
		
		// Called when an ad request has successfully loaded.
		this.interstitial.AdLoaded += this.HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		this.interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		this.interstitial.AdOpened += this.HandleInterstitialOpened;
		// Called when the user returned from the app after an ad click.
		this.interstitial.AdClosing += this.HandleInterstitialClosing;
		// Called when the interstitial ad is closed.
		this.interstitial.AdClosed += this.HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		this.interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;
		
		// Load the interstitial with the request.
		interstitial.LoadAd(createAdRequest());
		// The int overload of Range excludes the maximum, so this is 2 or 3 calls to Iniciar
		// before an interstitial may show.
		intentosReload = UnityEngine.Random.Range(2, 4);
		
		// Stays set until the load fails or the ad closes, so Iniciar neither destroys nor
		// re-requests it meanwhile.
		pedido = true;
	}
	
	// Create an ad request with test devices.
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("TEST_DEVICE_ID_1")
			.AddTestDevice("TEST_DEVICE_ID_2")
			.AddTestDevice("TEST_DEVICE_ID_3")  // My test device.
			.Build();
	}

	/// <summary>
	/// A loaded ad shows only after enough Iniciar calls, and the count then restarts at zero.
	/// </summary>
	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded()) 
		{
			if(numeroReloads >= intentosReload)
				{
				interstitial.Show();
				numeroReloads = 0;
			}
		} 
		else 
		{
			print("Interstitial is not ready yet.");		
		}
	}

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message); 
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	private void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}

	//--------------

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
		// Clearing this lets the next Iniciar drop the failed ad and request a new one.
		pedido = false;
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
		enInterstitial = true;
	}
	
	private void HandleInterstitialClosing(object sender, EventArgs args)
	{
		// Closing clears the pending request, so the next Iniciar replaces the shown ad with a
		// fresh one.
		enInterstitial = false;
		justReload = true;
		pedido = false;
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");

	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}

}
