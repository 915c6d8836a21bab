using UnityEngine;
using Ads;

/// <summary>
/// The game's ads: an interstitial between a game over and its results, a banner on the game-over
/// menu, the free-coins rewarded video and the network's test suite. A player who owns no-ads gets
/// none. The network answers on the next frame, as it would from its own thread.
/// </summary>
public class clAdManager : MonoBehaviour
{
	#region Enumerators

	private enum enVideo
	{
		Null,
		Request,
		Show
	}

	#endregion

	#region Structures

	public struct stRequest
	{
		public bool pInterstitial;
	}

	#endregion

	#region Public Members

	public stRequest pRequest;
	public bool pEnableVideo;

	#endregion

	#region Private Members

	private bool pCtrlShow;
	private bool pInterstitialShown;
	private bool pBannerShown;
	private enVideo pVideo;

	#endregion

	#region Public Methods

	/// <summary>
	/// At a game over: an interstitial goes before the results, and free coins are offered for a
	/// video, only if the network has them loaded.
	/// </summary>
	public void mAvaliate()
	{
		bool lNoAds = clGameRefs.pProfileManager.mGetNoAds();

		pCtrlShow = !lNoAds;
		pRequest.pInterstitial = !lNoAds;
		pEnableVideo = false;

		if (!lNoAds)
		{
			AdNetwork.Request(AdType.Interstitial);
			pEnableVideo = AdNetwork.Request(AdType.RewardedVideo);
		}
	}

	/// <summary>
	/// Once the results are under way the interstitial's chance is over.
	/// </summary>
	public void mCtrlShow(bool aShow)
	{
		pCtrlShow = aShow;
		if (!aShow)
		{
			pRequest.pInterstitial = false;
		}
	}

	public bool mIsInterstitialLoaded()
	{
		return AdNetwork.IsLoaded(AdType.Interstitial);
	}

	/// <summary>
	/// The game waits for the interstitial to close: the results follow on the next frame.
	/// </summary>
	public void mShowInterstitial()
	{
		if (pCtrlShow)
		{
			AdNetwork.Show(AdType.Interstitial);
		}
		pRequest.pInterstitial = false;
		pInterstitialShown = true;
	}

	public void mShowBanner()
	{
		if (!clGameRefs.pProfileManager.mGetNoAds() && AdNetwork.Request(AdType.Banner))
		{
			pBannerShown = AdNetwork.Show(AdType.Banner);
		}
	}

	public void mHideBanner()
	{
		if (pBannerShown)
		{
			AdNetwork.Hide(AdType.Banner);
			pBannerShown = false;
		}
	}

	/// <summary>
	/// Answered by NTF_INCENTIVISED_VIDEO_AVAILABLE or NTF_INCENTIVISED_VIDEO_FAILED.
	/// </summary>
	public void mRequestVideo()
	{
		pVideo = enVideo.Request;
	}

	/// <summary>
	/// Answered by NTF_INCENTIVISED_REWARD_COMPLETE when watched to the end, or
	/// NTF_INCENTIVISED_REWARD_INCOMPLETE.
	/// </summary>
	public void mShowVideo()
	{
		pVideo = enVideo.Show;
	}

	public void mShowTestSuite()
	{
		AdNetwork.ShowTestSuite();
	}

	#endregion

	#region Built-In Methods

	private void Update()
	{
		if (pInterstitialShown)
		{
			pInterstitialShown = false;
			clGameRefs.pGameManager.mShowGameResults();
		}

		switch (pVideo)
		{
			case enVideo.Request:
				pVideo = enVideo.Null;
				if (!clGameRefs.pProfileManager.mGetNoAds() && AdNetwork.Request(AdType.RewardedVideo))
				{
					clNotificationCenter.PostNotification(this, "NTF_INCENTIVISED_VIDEO_AVAILABLE");
				}
				else
				{
					clNotificationCenter.PostNotification(this, "NTF_INCENTIVISED_VIDEO_FAILED");
				}
				break;

			case enVideo.Show:
				pVideo = enVideo.Null;
				if (AdNetwork.Show(AdType.RewardedVideo))
				{
					clNotificationCenter.PostNotification(this, "NTF_INCENTIVISED_REWARD_COMPLETE");
				}
				else
				{
					clNotificationCenter.PostNotification(this, "NTF_INCENTIVISED_REWARD_INCOMPLETE");
				}
				break;
		}
	}

	#endregion
}
