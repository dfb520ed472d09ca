/*
 * Wires up Google Mobile Ads for a scene. Start attaches this object's handlers to the shared
 * rewarded-video instance, requests a rewarded video, and creates and loads an interstitial. A
 * static pair of methods creates and removes a bottom banner on demand. A granted reward adds
 * coins to the save state and requests the next video. ShowRewardVideo shows a loaded video, or
 * else requests one, gated by a flag. OnDestroy destroys the ads and detaches the handlers again.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdMobExample :MonoBehaviour
{
	/// <summary>
	/// Holds the instance taken in Start, so RequestRewardedVideo and ShowRewardVideo need Start to
	/// have run first.
	/// </summary>
	private RewardBasedVideoAd rewardBasedVideo;
	/// <summary>
	/// Static, so all instances share one interstitial, and each Start replaces it with a newly
	/// created and loaded one.
	/// </summary>
	public static InterstitialAd interstitial;
	public static BannerView bannerView;
	/// <summary>
	/// Gates ShowRewardVideo: it starts true, is cleared after that method requests a video, and is
	/// set back only by a failed load.
	/// </summary>
	private bool shouldVideoRequest = true;

	void Start ()
	{
		
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
		RequestRewardedVideo ();
		interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd(request);
	}


	public static void RequestBanner()
    {
		// Each call builds a new bottom smart banner and overwrites the static field, so
		// RemoveBanner reaches only the latest one.
		bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID",
		                            AdSize.SmartBanner,AdPosition.Bottom);
		
		// Load a banner ad.
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.Show();
        
    }

	public void RequestRewardedVideo(){
		string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
		AdRequest request = new AdRequest.Builder ().Build ();
		rewardBasedVideo.LoadAd (request, adUnitId);
		}

	public static void RemoveBanner()
    {
        // Needs RequestBanner to have run first, as bannerView is null until then.
        bannerView.Hide();
        bannerView.Destroy();
    }

	public void HandleRewardBasedVideoLoaded (object sender, System.EventArgs args){
		
		print ("HandleRewardBasedVideoLoaded event received");
		}
	
	public void HandleRewardBasedVideoFailedToLoad (object sender, AdFailedToLoadEventArgs args){
		print ("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
		// Lets the next ShowRewardVideo call request again after a failure.
		shouldVideoRequest = true;
	}
	public void HandleRewardBasedVideoOpened (object sender, System.EventArgs args){
		
		print ("HandleRewardBasedVideoOpened event received");
	}
	
	public void HandleRewardBasedVideoStarted (object sender, System.EventArgs args){
		
		print ("HandleRewardBasedVideoStarted event received");
	}
	
	public void HandleRewardBasedVideoClosed (object sender, System.EventArgs args) {
		
		print ("HandleRewardBasedVideoClosed event received");


		PrecacheNextRewardVideoAd();
	}
	
	public void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		// Adds 3000 coins to the shared save state, then has UpdateStats refresh it.
		TELROLIX.Data.SaveManager.Instance.state.coins += 3000; // I am directly modifying the variable. You can create your callback to do the same.
		TELROLIX.Data.SaveManager.Instance.UpdateStats();
		// Closing also requests, so a viewing that ends with a reward and then a close issues two
		// load requests.
		PrecacheNextRewardVideoAd();
	}

	public void HandleRewardBasedVideoLeftApplication (object sender, System.EventArgs args)
	{
		
		print ("HandleRewardBasedVideoLeftApplication event received");
	}
	public void ShowRewardVideo(){
		// Trace: a tap with nothing loaded requests a video and clears the flag; further taps do
		// nothing until a load fails, which sets the flag so the next tap requests again.
		if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
		else if (shouldVideoRequest)
		{
			this.PrecacheNextRewardVideoAd();
			shouldVideoRequest = false;
		}
	}
	void PrecacheNextRewardVideoAd ()
	{
		this.RequestRewardedVideo();
	}

    /// <summary>
    /// Shows the static interstitial that Start created, so Start must have run first.
    /// </summary>
    public static void HandleAdLoaded()
	{
		
		interstitial.Show();
	}
	void OnDestroy()
	{
		// The static fields are not cleared here, so they keep referring to the destroyed ads
		// until Start or RequestBanner assigns new ones.
		if (interstitial!=null)
			interstitial.Destroy ();
		if(bannerView!=null)
			bannerView.Destroy();
		// The shared video outlives this scene, so the handlers that Start attached go with it.
		RewardBasedVideoAd video = RewardBasedVideoAd.Instance;
		video.OnAdLoaded -= HandleRewardBasedVideoLoaded;
		video.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
		video.OnAdOpening -= HandleRewardBasedVideoOpened;
		video.OnAdStarted -= HandleRewardBasedVideoStarted;
		video.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		video.OnAdClosed -= HandleRewardBasedVideoClosed;
		video.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
    }
	

}
