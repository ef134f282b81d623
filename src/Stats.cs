/*
 * Base for purchasable items. Awake uses the object's name as a PlayerPrefs key and unlocks the
 * item if that key holds 1, isAlreadyUnlocked is set, or the global Unlock key is 1.
 */
using UnityEngine;

public class Stats : MonoBehaviour
{
    public string itemName;

    public int cost = 2000;

    public bool isLocked;
    public bool isAlreadyUnlocked;

    public void Awake()
    {
        itemName = gameObject.name;
        if (PlayerPrefs.GetInt(itemName) == 1 || isAlreadyUnlocked || PlayerPrefs.GetInt("Unlock") == 1)
        {
            isLocked = false;
        }
        else
        {
            isLocked = true;
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// Saves at once, and writes the same name-based key that Awake checks.
    /// </summary>
    public void UnlockThisItem()
    {
        PlayerPrefs.SetInt(itemName, 1);
        PlayerPrefs.Save();
        isLocked = false;
    }
}
