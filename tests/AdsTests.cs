using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// XPBannerAds as the start's first scene sets it up, on the ad stand-ins.
/// </summary>
public class AdsTests : EngineTest
{
    readonly XPBannerAds ads;

    public AdsTests()
    {
        Application.LoadLevel("MenuChooseCourse");
        ads = Find<XPBannerAds>("Ads");
    }

    /// <summary>
    /// Regex.Escape makes the periods and other signs in line match literally, and matches are
    /// counted without overlap.
    /// </summary>
    static int Count(string output, string line)
    {
        return Regex.Matches(output, Regex.Escape(line)).Count;
    }

    [Fact]
    public void TheBannerIsCreatedOnceAndShownAtEachStart()
    {
        // The banner is created once a process; this test stands for a fresh one.
        typeof(XPBannerAds).GetField("admobCalled", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        string output = Output(() =>
        {
            Frames(1);
            Application.LoadLevel("MenuChooseCourse");
            Frames(1);
        });
        Assert.Equal(1, Count(output, "AdMob: banner created"));
        Assert.Equal(2, Count(output, "AdMob: banner shown"));
        // The reload must leave the first scene's XPBannerAds as Instance.
        Assert.Same(ads, XPBannerAds.Instance);
    }

    [Fact]
    public void AVideoPlaysAtTheCallAfterTheThresholdAndTheCountStartsAgain()
    {
        // With a threshold of 3, calls 1 to 3 print nothing from AdColony and raise the count to
        // 1, 2 and 3, and call 4 plays the video and resets the count to 0.
        for (int call = 1; call <= ads.numberOfTimesBeforeVideo; call++)
        {
            Assert.DoesNotContain("AdColony", Output(() => ads.RunInter(true)));
            Assert.Equal(call, PlayerPrefs.GetInt("NumOfTimesVideoCalled"));
        }
        Assert.Contains("AdColony: video shown for zone Ad Zone #1.", Output(() => ads.RunInter(true)));
        Assert.Equal(0, PlayerPrefs.GetInt("NumOfTimesVideoCalled"));
    }

    [Fact]
    public void WithNoVideoARequestedInterstitialShowsAtTheFullscreenCountAndTheCountStartsAgain()
    {
        ADCAdManager.videoAvailable = false;
        ads.RequestAdmobInter();
        string output = Output(() =>
        {
            // The loop makes numberOfTimesBeforeFullScreen + 2 calls, and the interstitial must
            // show just once, with the count restarting and ending at 1.
            for (int call = 0; call <= ads.numberOfTimesBeforeFullScreen + 1; call++)
                ads.RunInter(true);
        });
        Assert.Equal(1, Count(output, "AdMob: interstitial displayed"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumOfTimesFullscreenCalled"));
    }

    /// <summary>
    /// Either an unlocked game or playNow false must print nothing and leave no video counter
    /// saved.
    /// </summary>
    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void RunInterDoesNothingWhenUnlockedOrNotToPlayNow(int unlock, bool playNow)
    {
        PlayerPrefs.SetInt("Unlock", unlock);
        Assert.Equal("", Output(() => ads.RunInter(playNow)));
        Assert.False(PlayerPrefs.HasKey("NumOfTimesVideoCalled"));
    }
}
