/*
 * Adds prize amounts to the unlock handling from Stats and copies them into XPSettings each time
 * the object is enabled.
 */
using UnityEngine;

public class LevelStats : Stats
{
    public int firstPrize = 1000000;
    public int secondPrize = 800000;
    public int thirdPrize = 500000;

	void Awake ()
    {
	    base.Awake();
	}

    void OnEnable()
    {
        XPSettings.FirstPrize = firstPrize;
        XPSettings.SecondPrize = secondPrize;
        XPSettings.ThirdPrize = thirdPrize;
    }

}
