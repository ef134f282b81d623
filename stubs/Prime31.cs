// Stand-in for Prime31's AdMob plug-in for Android: no ad network is reached; each call prints
// a line of what the network would do, and a requested interstitial is ready at once.
using UnityEngine;

namespace Prime31
{
    public enum AdMobAndroidAd
    {
        smartBanner
    }

    public enum AdMobAdPlacement
    {
        TopCenter
    }

    public class MonoBehaviourGUI : MonoBehaviour
    {
    }

    public static class AdMobAndroid
    {
        static bool interstitialReady;

        public static void setTestDevices(string[] testDevices)
        {
            Debug.Log("AdMob: " + testDevices.Length + " test devices set");
        }

        public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
        {
            Debug.Log("AdMob: banner created (" + adUnitId + ", " + type + ", " + placement + ")");
        }

        public static void hideBanner(bool shouldHide)
        {
            Debug.Log(shouldHide ? "AdMob: banner hidden" : "AdMob: banner shown");
        }

        public static void requestInterstitial(string adUnitId)
        {
            Debug.Log("AdMob: interstitial requested (" + adUnitId + ")");
            interstitialReady = true;
        }

        public static bool isInterstitialReady()
        {
            return interstitialReady;
        }

        public static void displayInterstitial()
        {
            Debug.Log(interstitialReady ? "AdMob: interstitial displayed" : "AdMob: no interstitial to display");
            interstitialReady = false;
        }
    }
}
