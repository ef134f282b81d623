/*
 * Sends the player back to the course menu by way of the Loader scene.
 */
using UnityEngine;

public class AdsMenu : MonoBehaviour
{
    public void LoadMenu()
    {
        XPSettings.CurrentLevelToLoad = "MenuChooseCourse";
        Application.LoadLevel("Loader");
    }
}
