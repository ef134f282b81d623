/// <summary>
/// Values shared between scenes: the level that "Loader" loads, the chosen course's prizes, the
/// chosen bike and its stats, and whether this is the bought version.
/// </summary>
public static class XPSettings
{
    public static string CurrentLevelToLoad;

    public static int FirstPrize;
    public static int SecondPrize;
    public static int ThirdPrize;

    public static string currentBike;
    public static float engineTorque;
    public static float topSpeed;
    public static float accelBoost;
    public static float NitroTime;

    public static bool isBoughtVersion = false;
}
