/*
 * Activates each listed bike whose name matches XPSettings.currentBike.
 */
using UnityEngine;

public class LoadNewBike : MonoBehaviour
{
    public GameObject[] bikes;
    public bool isCrashBike;

	void Awake ()
	{
        foreach (GameObject bike in bikes)
        {
            if (bike.name == XPSettings.currentBike)
            {
                bike.SetActive(true);
                if (isCrashBike)
                {
                    // Crash bikes stop at the first match; otherwise every bike with that name is
                    // activated.
                    break;
                }
            }

        }
	}
}
