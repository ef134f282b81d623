using UnityEngine;


/// <summary>
/// This removes prefab Game Object if player has already bought
/// </summary>
public class RemoveIfBought : MonoBehaviour {

    /// <summary>
    /// When set, the object is also destroyed in the unbought version, so it never survives.
    /// </summary>
    public bool removeIfNotBought;


    void Awake()
    {
        // When bought, the object is always destroyed, whatever removeIfNotBought says.
        if (XPSettings.isBoughtVersion)
        {
            Destroy(this.gameObject);
        }


        //If the version is not bought, and this is removeIfNotBought
        if( removeIfNotBought && !XPSettings.isBoughtVersion)
        {
            Destroy(this.gameObject);
        }
    }
}
