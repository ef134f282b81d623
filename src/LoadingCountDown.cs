/*
 * On start, loads the scene named by XPSettings.CurrentLevelToLoad asynchronously, whether or not
 * the game is bought or unlocked.
 */
using UnityEngine;

public class LoadingCountDown : MonoBehaviour
{
    int timer = 4;
    public GameObject upgradePanel;

    void Start()
    {
        if (XPSettings.isBoughtVersion || PlayerPrefs.GetInt("Unlock") == 1)
        {
            Application.LoadLevelAsync(XPSettings.CurrentLevelToLoad);
        }
        else
        {
            Application.LoadLevelAsync(XPSettings.CurrentLevelToLoad);
        }
    }
}
