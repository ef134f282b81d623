/*
 * Times named events by storing DateTime.Now in PlayerPrefs as the string form of its ToBinary
 * value. Start marks the first launch under FirstLoad and sets isFirstLoad. GetTimeSinceLastAction
 * returns whole minutes since a key's stored time, or -1 on its first call for that key, which
 * stores the current time. SetNewTimeReset restarts the clock for a key.
 */
using UnityEngine;
using System;

public class XPTimeNagging : MonoBehaviour
{

    static DateTime currentDate;
    static DateTime oldDate;
    public static bool isFirstLoad;

    void Start()
    {
        if (!PlayerPrefs.HasKey("FirstLoad"))
        {
            PlayerPrefs.SetString("FirstLoad", DateTime.Now.ToBinary().ToString());
            isFirstLoad = true;
        }
        else
        {
            isFirstLoad = false;
        }
    }
    public static int GetTimeSinceLastAction(string prefToCheck)
    {
        currentDate = DateTime.Now;
        if (!PlayerPrefs.HasKey(prefToCheck))
        {
            PlayerPrefs.SetString(prefToCheck, DateTime.Now.ToBinary().ToString());
            return -1;
        }
        else
        {
            DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(prefToCheck)));
            TimeSpan differenceSinceLastAction = currentDate.Subtract(oldDate);
            print("Difference: " + differenceSinceLastAction.Minutes);
            // Taking the absolute value keeps the result positive if the clock moved backwards,
            // and the cast truncates, so 90.7 minutes returns 90.
            return (int)Mathf.Abs((float)differenceSinceLastAction.TotalMinutes);
        }

    }
    static void GivePlayerRandomXP()
    {

    }

    public static void SetNewTimeReset(string prefToCheck)
    {
        PlayerPrefs.SetString(prefToCheck, DateTime.Now.ToBinary().ToString());
    }
}
