using UnityEngine;


/// <summary>
/// Attach this to levels that needs to get removed if player has not bought the full version
/// </summary>
public class RemoveNotUnlocked : MonoBehaviour {
    


    void Awake()
    {
        // Kept if bought, or if the saved "Unlock" value is exactly 1; a missing key reads as 0.
        if (!XPSettings.isBoughtVersion && PlayerPrefs.GetInt("Unlock") != 1)
        {
            Destroy(this.gameObject);
        }
    }
}
