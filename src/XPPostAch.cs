/*
 * Holds achievement and leaderboard identifiers as constants. At start in the bought version, it
 * appends Paid to the leaderboard name set in the inspector.
 */
using UnityEngine;

public class XPPostAch : MonoBehaviour
{
    public const string ACHIEVEMENT_WE_OFF = "off";
    public const string ACHIEVEMENT_CRASH = "crash";
    public const string ACHIEVEMENT_COLD = "cold";

    public const string LEADERBOARD_THE_PARK = "ThePark";
    public const string LEADERBOARD_THE_CITY = "TheCity";
    public const string LEADERBOARD_INDOOR = "Indoor";
    public string leaderBoardName;


    void Start()
    {
        if (XPSettings.isBoughtVersion)
        {
            // The suffix goes at the end, so ThePark becomes TheParkPaid.
            leaderBoardName += "Paid";
        }
    }

    public void PostAchievements(string achievement)
    {

    }

    public void PostHighScore(long score)
    {

    }
}
