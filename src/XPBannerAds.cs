/*
 * Shows AdMob banner and interstitial ads through the Prime31 AdMobAndroid plugin, and video ads
 * through ADCAdManager. The first instance becomes Instance and survives scene loads, and Start
 * shows the banner. RunInter gates full-screen ads with two counters kept in PlayerPrefs: a video
 * is tried once NumOfTimesVideoCalled reaches numberOfTimesBeforeVideo, and an interstitial once
 * NumOfTimesFullscreenCalled reaches numberOfTimesBeforeFullScreen. Each counter resets to zero
 * after its ad is shown. The static flags admobCalled and interCalled are shared by every
 * instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class XPBannerAds : MonoBehaviour
{
	public static XPBannerAds Instance;
		
	public string admobAndroidIdBanner = "ca-app-pub-0000000000000000/0000000000";
    public string admobAndroidIdInter = string.Empty;
    public string admobIOSIdBanner = "ca-app-pub-0000000000000000/0000000001";
    public string admobIOSIdInter = string.Empty;
    public string revmobIOS = string.Empty;
    public string revmobAndroid = string.Empty;
    private static string _revmobIOS;
    private static string _revmobAndroid;
    public string zoneIdKey = "Ad Zone #1.";
    /// <summary>
    /// These count the RunInter calls that only increment a counter before a full-screen or video
    /// ad is attempted.
    /// </summary>
    public int numberOfTimesBeforeFullScreen = 3;
    public int numberOfTimesBeforeVideo = 3;
    static bool admobReceived = false;
    static bool admobCalled = false;
    static bool iadCalled = false;
    static bool interCalled = false;
    private static readonly Dictionary<string, string> appIds = new Dictionary<string, string>{
            {"Android", "ANDROID_APP_ID"},
            {"IOS", "IOS_APP_ID"}
    };
		

	void Awake()
	{
        // Every instance's Awake overwrites these static copies, even an instance that does not
        // become Instance.
        _revmobIOS = revmobIOS;
        _revmobAndroid = revmobAndroid;
        // Only the first instance is kept across scene loads; later instances still run but do not
        // replace Instance.
        if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad( this );
		}
	}
	
	void Start ()
	{
		Time.timeScale = 1;
		AdmobShowBannerAd( true );
	}
	
	public void AdmobShowBannerAd( bool show )
    {
        
        // In debug builds this also switches zoneIdKey to test, which changes the zone RunInter
        // uses for video.
        if ( Debug.isDebugBuild )
		{
            Prime31.AdMobAndroid.setTestDevices(new string[] { "TEST_DEVICE_ID_1", "TEST_DEVICE_ID_2"});
			zoneIdKey = "test";

		}
        // admobCalled is static, so the banner is created once per app run and later calls only
        // change its visibility.
        if (!admobCalled)
        {
            Debug.Log("Go Android");
            Prime31.AdMobAndroid.createBanner(admobAndroidIdBanner, Prime31.AdMobAndroidAd.smartBanner, Prime31.AdMobAdPlacement.TopCenter);
            admobCalled = true;
        }
				
		// hideBanner takes the opposite of show, so passing false reveals the banner.
		if ( show )
		{
            Prime31.AdMobAndroid.hideBanner(false);
		}
		else
		{
            Prime31.AdMobAndroid.hideBanner(true);
		}
	}
	IEnumerator CheckIADandAdmob()
	{
		yield return new WaitForSeconds(2);
	}
	
    

	
	/// <summary>
	/// Polls each second until an interstitial is ready, shows it, then waits 600 seconds with
	/// interCalled set before looping again, with no exit.
	/// </summary>
	IEnumerator iRunInter()
	{	
		while (true)
		{
			Debug.Log("trying inter");						
            Prime31.AdMobAndroid.requestInterstitial(admobAndroidIdInter);
            if (Prime31.AdMobAndroid.isInterstitialReady())
			{			
				interCalled = true;
                Prime31.AdMobAndroid.displayInterstitial();
				yield return new WaitForSeconds(600);
				interCalled = false;				
			}
			else
			{
				yield return new WaitForSeconds(1);
			}
		}
	}

    public void RequestAdmobInter()
    {
        Prime31.AdMobAndroid.requestInterstitial(admobAndroidIdInter);
    }
    public void RunInter(bool playNow)
    {
        // No full-screen ad is shown when the Unlock key holds 1.
        if (PlayerPrefs.GetInt("Unlock") == 1)
            return;

        if (playNow)
        {
            int timesCaled = PlayerPrefs.GetInt("NumOfTimesVideoCalled");
            Debug.Log("CHECKING Fullscreen video - Times before diplay " + numberOfTimesBeforeVideo + " : current num " + timesCaled);
            // With a threshold of 3, calls that see stored counts 0, 1 and 2 only increment the
            // count, and the call that sees 3 tries the video.
            if (timesCaled >= numberOfTimesBeforeVideo)
            {

                Debug.Log("Trying video...");
                // If no video is ready, the counter keeps its value, so each later call tries the
                // video again before going on to the interstitial path.
                if (ADCAdManager.IsVideoAvailableByZoneKey(zoneIdKey))
                {
                    Debug.Log("Playing Video");
                    ADCAdManager.ShowVideoAdByZoneKey(zoneIdKey, false, false);
                    ResetNumberOfTimesOpenedVideo();
                    return;
                }
            }
            else
            {
                Debug.Log("Not reached number of times to play vid or vid not availble... trying revmob");
                timesCaled = timesCaled + 1;
                PlayerPrefs.SetInt("NumOfTimesVideoCalled", timesCaled);
            }
            // Skipped while a coroutine has marked an interstitial as showing. This path is
            // reached after a video count increment or an unavailable video, so one call can
            // advance both counters.
            if (!interCalled)
            {
                int timesCaledFullScreen = PlayerPrefs.GetInt("NumOfTimesFullscreenCalled");
                Debug.Log("CHECKING Fullscreen - Times before diplay " + numberOfTimesBeforeFullScreen + " : current num " + timesCaledFullScreen);
                if (timesCaledFullScreen < numberOfTimesBeforeFullScreen)
                {
                    Debug.Log("Not reached number of times to play fullscreen... exiting");
                    timesCaledFullScreen = timesCaledFullScreen + 1;
                    PlayerPrefs.SetInt("NumOfTimesFullscreenCalled", timesCaledFullScreen);
                    return;
                }

                Debug.Log("Trying interstisial");

                // The fullscreen counter is reset once an interstitial is shown, so the count starts
                // again.
                if (Prime31.AdMobAndroid.isInterstitialReady())
                {
                    // If no interstitial is ready, the counter stays at its threshold and the next
                    // call tries again.
                    Prime31.AdMobAndroid.displayInterstitial();
                    ResetNumberOfTimesOpenedFullScreen();
                }
            }
        }
    }

    /// <summary>
    /// Requests an interstitial and waits a second. If one is ready, it shows it, resets the
    /// fullscreen counter and keeps interCalled true for 30 seconds, so RunInter skips
    /// interstitials meanwhile.
    /// </summary>
    IEnumerator iRunInterNow()
    {
        Debug.Log("trying inter now");
        yield return new WaitForSeconds(1);
        Prime31.AdMobAndroid.requestInterstitial(admobAndroidIdInter);
        yield return new WaitForSeconds(1);
        if (Prime31.AdMobAndroid.isInterstitialReady())
        {
            Prime31.AdMobAndroid.displayInterstitial();
            Debug.Log("found inter");
            interCalled = true;
            ResetNumberOfTimesOpenedFullScreen();
            yield return new WaitForSeconds(30);
            interCalled = false;
        }
        else
        {
            Debug.Log("No admobInter Calling revmob instead");

            yield return new WaitForSeconds(2);			
        }
    }

	void ResetNumberOfTimesOpenedFullScreen()
	{
		PlayerPrefs.SetInt("NumOfTimesFullscreenCalled", 0);
	}	
	void ResetNumberOfTimesOpenedVideo()
	{
		PlayerPrefs.SetInt("NumOfTimesVideoCalled", 0);
	}
}
