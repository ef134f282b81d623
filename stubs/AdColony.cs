// Stand-in for the AdColony plug-in: no ad network is reached; a video is available for any zone
// unless a test says otherwise, and showing one prints a line.
using UnityEngine;

public enum ADCVideoZoneType
{
}

public static class ADCAdManager
{
    public static bool videoAvailable = true;

    public static bool IsVideoAvailableByZoneKey(string zoneKey)
    {
        return videoAvailable;
    }

    public static void ShowVideoAdByZoneKey(string zoneKey, bool showPrePopup, bool showPostPopup)
    {
        Debug.Log("AdColony: video shown for zone " + zoneKey);
    }
}
